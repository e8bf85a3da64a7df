using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spawned after a won level: this fight's earnings beside the counting GameOverTopBar, with Retry
/// and a continue button that plays the level's cutscene first when it has one.
/// </summary>
public class GameOverEarningsDisplay : MonoBehaviour
{
    public Text goldText;
    public Text silverText;
    public Text weaponText;
    public LoadScene continueButton;

    void Start()
    {
        this.enabled = false;
        GameState.GameOverPackage package = GameState.Instance.gameOverPackage;
        goldText.text = package.gold.ToString();
        silverText.text = package.silver.ToString();
        // A negative weapon means none was won, and weaponText is left unchanged.
        if (package.weapon >= 0)
        {
            weaponText.text = WeaponManager.Instance.GetWeapon(package.weapon).name;
        }
        if (package.hasCutscene)
        {
            continueButton.sceneName = package.cutsceneName;
        }
    }
}
