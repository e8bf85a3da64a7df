/*
 * Starts a free fight from the selection menu. It commits the selection and sets rewards from
 * SelectMenuControl's gold. It fills the win and loss objects, sets attack multipliers and loads
 * one of sceneNames at random.
 */
using UnityEngine;

public class P1GoButton : MonoBehaviour
{
    public string[] sceneNames;
    public GameObject winObject;
    public GameObject loseObject;

    // Start is called before the first frame update
    void Start()
    {
        this.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void LoadLevel()
    {
        SelectMenuControl.Instance.Commit();
        GameState.Instance.gameOverPackage.gold = SelectMenuControl.Instance.GetGold();
        // Silver is always ten times the gold, matching what HealthAdjuster displays.
        GameState.Instance.gameOverPackage.silver = SelectMenuControl.Instance.GetGold() * 10;
        // -1 is below the zero or higher that LevelMenu treats as a weapon reward.
        GameState.Instance.gameOverPackage.weapon = -1;
        GameState.Instance.gameOverPackage.winObjectToSpawn = winObject;
        GameState.Instance.gameOverPackage.lossObjectToSpawn = loseObject;
        // Level 0 is never locked, and GetMoneyFraction never applies a repeat reduction to it.
        GameState.Instance.activeLevel = 0;
        // Against P2NinjaController both sides hit at multiplier 1. Against any other controller,
        // player 1 gets the boost for the chosen weapon's saved level.
        if (GameState.Instance.p2Controller == typeof(P2NinjaController))
        {
            GameState.Instance.p1AttackPercentage = 1;
            GameState.Instance.p2AttackPercentage = 1;
        }
        else
        {
            GameState.Instance.p1AttackPercentage = WeaponManager.levelAttackBoost[SaveGame.Instance.GetWeaponSave(GameState.Instance.p1WeaponId).level];
            GameState.Instance.p2AttackPercentage = 1;
        }
        // Random.Range with int arguments excludes the upper bound, so every index is valid when
        // the array isn't empty.
        int i = Random.Range(0, sceneNames.Length);
        UnityEngine.SceneManagement.SceneManager.LoadScene(sceneNames[i]);
    }
}
