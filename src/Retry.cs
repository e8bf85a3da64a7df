/*
 * Reloads the last fight's scene from GameState.Instance.gameOverPackage.sceneName after preparing
 * GameState. Negative levels draw a new random owned weapon. Positive levels recompute rewards
 * with the repeat-clear fraction.
 */
using UnityEngine;

public class Retry : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        this.enabled = false;
    }

    public void LoadScene()
    {
        if (GameState.Instance.activeLevel < 0)
        {
            WeaponManager.WeaponInfo[] weapons = WeaponManager.Instance.GetOwnedWeapons();
            GameState.Instance.p1WeaponId = weapons[Random.Range(0, weapons.Length)].identifier;
        }
        else if (GameState.Instance.activeLevel > 0)
        {
            // Rewards are recomputed at retry time, so a level counted as cleared by now pays the
            // reduced amount.
            LevelMetadataManager.LevelMetadata metadata = LevelMetadataManager.Instance.GetMetadata(GameState.Instance.activeLevel);
            GameState.Instance.gameOverPackage.gold = metadata.goldReward / GetMoneyFraction();
            GameState.Instance.gameOverPackage.silver = metadata.silverReward / GetMoneyFraction();
        }
        UnityEngine.SceneManagement.SceneManager.LoadScene(GameState.Instance.gameOverPackage.sceneName);
    }

    int GetMoneyFraction()
    {
        // Follows the same rule as LevelMenu: positive levels at or below SaveGame.currentLevel
        // divide rewards by repeatClearFraction, and every other level divides by 1.
        if (GameState.Instance.activeLevel <= SaveGame.Instance.currentLevel && GameState.Instance.activeLevel > 0)
        {
            return LevelManager.Instance.repeatClearFraction;
        }
        return 1;
    }
}
