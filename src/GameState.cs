using UnityEngine;

/// <summary>
/// What the scenes hand on to each other: the chosen level, how both fighters are set up and how
/// the fight ended. Gold, silver and the equipped ids are loaded and saved by SaveGame.
/// </summary>
public class GameState : MonoBehaviour
{
    /// <summary>
    /// The fight's payout and what to show after it; weapon is -1 when none is won.
    /// </summary>
    [System.Serializable]
    public class GameOverPackage
    {
        public bool won;
        public int gold;
        public int silver;
        public int weapon = -1;
        public GameObject winObjectToSpawn;
        public GameObject lossObjectToSpawn;
        public bool hasCutscene;
        public string cutsceneName;
        public string sceneName;
    }

    static GameState instance;

    public static GameState Instance
    {
        get { return instance; }
    }

    public int activeLevel;

    public float p1Health = 100;
    public float p2Health = 100;
    public float p1AttackPercentage = 1;
    public float p2AttackPercentage = 1;
    public float p1AIReactionTime = 0.5f;
    public float p2AIReactionTime = 0.5f;
    public int p1SuitId;
    public int p2SuitId;
    public int p1WeaponId;
    public int p2WeaponId;
    public System.Type p1Controller = typeof(P1NinjaController);
    public System.Type p2Controller = typeof(BasicAIController);

    public int equippedWeaponID;
    public int equippedSuitID;
    public int gold;
    public int silver;

    public Color[] comboColours =
    {
        Color.white, Color.yellow, new Color(1, 0.6f, 0), Color.red, Color.magenta, new Color(0.5f, 0, 1)
    };

    public GameOverPackage gameOverPackage = new GameOverPackage();

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        this.enabled = false;
    }
}
