using System.Linq;
using UnityEngine;

/// <summary>
/// The enemy and arena of every level, found by level id (hardcore levels are negative).
/// </summary>
public class LevelManager : MonoBehaviour
{
    [System.Serializable]
    public class Level
    {
        public int identifier;
        public float enemyHealth = 100;
        public float upgradeHealthMultiplier = 1;
        public float enemyAttackPercentage = 1;
        public float reactionTime = 0.5f;
        // Negative: a random suit, see GetSuitID.
        public int enemySuitID;
        public int enemyWeaponID;
        public string sceneName;
        public LevelSelectButton.ControllerType controllerType;

        public System.Type GetController(LevelSelectButton.ControllerType type)
        {
            return LevelSelectButton.GetController(type);
        }
    }

    public Level[] levels;
    // A cleared level replayed pays its rewards divided by this.
    public int repeatClearFraction = 4;

    static LevelManager instance;

    public static LevelManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        if (instance != null)
        {
            Destroy(this);
            return;
        }
        instance = this;
    }

    void Start()
    {
        this.enabled = false;
    }

    public Level GetLevelFromID(int id)
    {
        foreach (Level level in levels)
        {
            if (level.identifier == id)
            {
                return level;
            }
        }
        return null;
    }

    /// <summary>
    /// A negative suit id picks a random suit other than the player's, as the custom duel does for
    /// player two; any other id is the suit itself.
    /// </summary>
    public int GetSuitID(int id)
    {
        if (id >= 0)
        {
            return id;
        }
        SuitManager.SuitInfo[] suits = SuitManager.Instance.SortedSuits.Where(s => s.identifier != GameState.Instance.equippedSuitID).ToArray();
        return suits[Random.Range(0, suits.Length)].identifier;
    }
}
