using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs one fight: dresses, arms and hands controllers to both ninjas from GameState, keeps the
/// health bars up to date, pauses, and settles the result when a ninja is defeated.
/// </summary>
public class GameControl : MonoBehaviour
{
    static GameControl instance;

    public CameraShake cs;
    public CameraTracker ct;
    public TimeControl tc;
    public ComboDisplayScript cds;
    public Camera c;
    public Ninja p1Ninja;
    public Ninja p2Ninja;
    public HealthBar p1HealthBar;
    public HealthBar p2HealthBar;
    public GameObject pauseMenu;

    private bool over;

    public static GameControl Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        GameState state = GameState.Instance;
        SetUp(p1Ninja, state.p1Health, state.p1SuitId, state.p1WeaponId, state.p1AttackPercentage,
            state.p1Controller, state.p1AIReactionTime);
        SetUp(p2Ninja, state.p2Health, state.p2SuitId, state.p2WeaponId, state.p2AttackPercentage,
            state.p2Controller, state.p2AIReactionTime);
        Update();
    }

    void SetUp(Ninja ninja, float health, int suitId, int weaponId, float attackPercentage,
        System.Type controller, float reactionTime)
    {
        ninja.health = health;
        ninja.maxHealth = health;
        ninja.attackPercentage = attackPercentage;
        ninja.bodyTex = new Sprite[] { SuitManager.Instance.GetSuit(suitId).Image };
        WeaponManager.WeaponInfo weapon = WeaponManager.Instance.GetWeapon(weaponId);
        foreach (Weapon w in ninja.weaponDataScript.weaponScripts)
        {
            w.damage = weapon.damage;
            w.length = weapon.length;
        }
        BaseAIController ai = ninja.gameObject.AddComponent(controller) as BaseAIController;
        if (ai != null)
        {
            ai.reactionTime = reactionTime;
        }
    }

    void Update()
    {
        p1HealthBar.SetPlayerHealth(p1Ninja.health / p1Ninja.maxHealth);
        p2HealthBar.SetPlayerHealth(p2Ninja.health / p2Ninja.maxHealth);
    }

    public void PauseGame()
    {
        tc.FreezeTime();
        Instantiate(pauseMenu);
    }

    public void ResumeGame()
    {
        tc.UnfreezeTime();
    }

    /// <summary>
    /// Player one wins when player two is the loser. A win pays the package into GameState and
    /// unlocks the next level before saving. The fighters stop, but time runs on so that the win
    /// screen's top bar can count up. Only the first defeat counts when both fall in one step.
    /// </summary>
    public void EndFight(Ninja loser)
    {
        if (over)
        {
            return;
        }
        over = true;
        GameState state = GameState.Instance;
        GameState.GameOverPackage package = state.gameOverPackage;
        package.won = loser == p2Ninja;
        package.sceneName = SceneManager.GetActiveScene().name;
        if (package.won)
        {
            SaveGame save = SaveGame.Instance;
            state.gold += package.gold;
            state.silver += package.silver;
            if (package.weapon >= 0)
            {
                SaveGame.WeaponSave weapon = save.GetWeaponSave(package.weapon);
                weapon.level = Mathf.Max(weapon.level, 1);
            }
            if (state.activeLevel == save.currentLevel + 1)
            {
                save.currentLevel = state.activeLevel;
            }
            else if (state.activeLevel == save.currentHardcoreLevel - 1)
            {
                save.currentHardcoreLevel = state.activeLevel;
            }
            save.Save();
        }
        Instantiate(package.won ? package.winObjectToSpawn : package.lossObjectToSpawn);
        foreach (Ninja ninja in new[] { p1Ninja, p2Ninja })
        {
            ninja.enabled = false;
            foreach (Weapon weapon in ninja.weaponDataScript.weaponScripts)
            {
                weapon.enabled = false;
            }
        }
    }

    /// <summary>
    /// Puts a replacement (the boss taking over) in the old ninja's place for the health bars and
    /// the camera.
    /// </summary>
    internal void ReplaceNinja(Ninja old, Ninja replacement)
    {
        if (p1Ninja == old)
        {
            p1Ninja = replacement;
        }
        else
        {
            p2Ninja = replacement;
        }
        ct.objectsToTrack.Remove(old.gameObject);
        ct.objectsToTrack.Add(replacement.gameObject);
    }
}
