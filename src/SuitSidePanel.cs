/*
 * Shows the name and image of the suit in GameState.equippedSuitID. SuitDisplayManager calls
 * Refresh each time it redraws its highlights.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SuitSidePanel : MonoBehaviour {

	public Text text;
	public Image image;

	// Use this for initialization
	void Start () {
		this.enabled = false;
	}
	
	internal void Refresh()
	{
		var suitInfo = SuitManager.Instance.GetSuit (GameState.Instance.equippedSuitID);
		text.text = suitInfo.name;
		image.sprite = suitInfo.Image;

	}
}
