using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SuccessDialogueBox : MonoBehaviour {


	public Text goldText;
	public Text silverText;


	// Use this for initialization
	void Start () {
		this.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Writes the given amounts to the labels as they are, with no animation.
	/// </summary>
	public void SetText(int gold, int silver)
	{
		goldText.text = gold.ToString ();
		silverText.text = silver.ToString ();
	}
}
