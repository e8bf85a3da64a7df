/*
 * Shows the player's gold and silver after a fight. After a loss it writes the totals and stops.
 * After a win it counts each number up from its pre-reward value to the current total over
 * animTime seconds, then stops. The pre-reward value is the total minus the game-over package
 * reward.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverTopBar : MonoBehaviour
{
    public Text goldText;
    public Text silverText;
    int originalGold;
    int originalSilver;
    float timer;

    public float animTime = 1;

    private void Start()
    {
        if (!GameState.Instance.gameOverPackage.won)
        {
            goldText.text = GameState.Instance.gold.ToString();
            silverText.text = GameState.Instance.silver.ToString();
            // Disabling the component keeps Update from ever running, so the numbers stay fixed.
            this.enabled = false;
        }
        else
        {
            Refresh();
            // The starting point is the total before this fight's reward. For example, with gold
            // 150 and a reward of 50 the count starts at 100.
            originalGold = GameState.Instance.gold - GameState.Instance.gameOverPackage.gold;
            originalSilver = GameState.Instance.silver - GameState.Instance.gameOverPackage.silver;
        }

    }

    public void Refresh()
    {
        // Interpolates by elapsed fraction. With animTime 1, the example above shows 125 gold at
        // 0.5 seconds.
        goldText.text = ((int)Mathf.Lerp(originalGold, GameState.Instance.gold, timer / animTime)).ToString();
        silverText.text = ((int)Mathf.Lerp(originalSilver, GameState.Instance.silver, timer / animTime)).ToString();
    }

    private void Update()
    {
        timer += Time.deltaTime;
        Refresh();
        // The final frame writes the exact totals and disables the component to end the count.
        if (timer >= animTime)
        {
            timer = animTime;
            goldText.text = GameState.Instance.gold.ToString();
            silverText.text = GameState.Instance.silver.ToString();
            this.enabled = false;
        }
    }
}
