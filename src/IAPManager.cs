using UnityEngine;

/// <summary>
/// Pays out the shop's purchases and the video reward, and shows the result.
/// </summary>
public class IAPManager : MonoBehaviour
{
    public TopBar topBar;
    public SuccessDialogueBox successDialogueBox;
    public GameObject failureBox;

    void Start()
    {
        this.enabled = false;
    }

    /// <summary>
    /// purchase tells a bought pack (true) from an ad reward (false); a successful purchase also
    /// turns the ads off.
    /// </summary>
    public void AddMoney(int gold, int silver, bool success, bool purchase)
    {
        failureBox.SetActive(!success);
        if (!success)
        {
            return;
        }
        int oldGold = GameState.Instance.gold;
        int oldSilver = GameState.Instance.silver;
        GameState.Instance.gold += gold;
        GameState.Instance.silver += silver;
        if (purchase)
        {
            SaveGame.Instance.adsOn = false;
        }
        SaveGame.Instance.Save();
        topBar.Animate(oldGold, oldSilver);
        successDialogueBox.gameObject.SetActive(true);
        successDialogueBox.SetText(gold, silver);
    }
}
