/*
 * Shows GameState gold and silver. Animate records earlier amounts and enables the component.
 * Update then counts the shown numbers from those amounts toward the current ones over
 * animationTime. At the end it resets the timer, shows the exact values and disables itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TopBar : MonoBehaviour {

	public Text goldText;
	public Text silverText;
	public float animationTime = 2;

	int originalGold;
	int originalSilver;
	float timer;


	// Use this for initialization
	void Start () {
		this.enabled = false;
		Refresh ();
	}

	public void Refresh()
	{
		goldText.text = GameState.Instance.gold.ToString();
		silverText.text = GameState.Instance.silver.ToString();
	}

	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;

		if (timer < animationTime) {
			// For example, counting gold from 100 to 300 with animationTime 2 shows 150 at 0.5 s.
			goldText.text = ((int)Mathf.Lerp (originalGold, GameState.Instance.gold, timer/animationTime)).ToString();
			silverText.text = ((int)Mathf.Lerp (originalSilver, GameState.Instance.silver, timer/animationTime)).ToString();
		} else {
			timer = 0;
			Refresh ();
			this.enabled = false;
		}
	}

	// For displaying changes in silver and gold count
	public void Animate(int originalGold, int originalSilver)
	{
		this.originalGold = originalGold;
		this.originalSilver = originalSilver;
		this.enabled = true;
	}
}
