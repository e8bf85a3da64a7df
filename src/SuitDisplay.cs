/*
 * One clickable suit tile. SetSuit fills the sprite and name and, for non-negative ids, reads
 * ownership from the save, blacking out the image when the suit is not owned. A click on an owned
 * tile plays the success sound and hands the tile to its manager's DisplaySelected. A click on an
 * unowned tile only plays the failure sound. SetSelected toggles the background highlight, and
 * Flip mirrors the image horizontally.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class SuitDisplay : MonoBehaviour, IPointerClickHandler {

	public SuitManager.SuitInfo info;
	public SuitDisplayManager manager;
	public Image background;
	public Image image;
	public Text nameTxt;
	public AudioSource switchSuccessful;
	public AudioSource switchFailed;

	public float transparency = 63 / 255.0f;

	/// <summary>
	/// Negative ids skip the save lookup, so they stay owned and selectable.
	/// </summary>
	bool owned = true;

	// Use this for initialization
	void Start () {
		
	}

	public void SetSuit(SuitManager.SuitInfo suitInfo)
	{
		info = suitInfo;
		image.sprite = suitInfo.Image;
		nameTxt.text = suitInfo.name;
		if (suitInfo.identifier >= 0) {
			var suitSave = SaveGame.Instance.GetSuitSave (suitInfo.identifier);
			owned = suitSave.owned;
			if (!owned)
				image.color = new Color (0, 0, 0);
		}
	}

	public void SetSelected(bool selected)
	{
		var colour = background.color;
		colour.a = selected ? transparency : 0;
		background.color = colour;
	}

	public void OnPointerClick (PointerEventData eventData)
	{
		if (owned) {
			switchSuccessful.Play ();
			manager.DisplaySelected (this);
		} else
			switchFailed.Play ();
	}

	public void Flip()
	{
		var scale = image.rectTransform.localScale;
		scale.x *= -1;
		image.rectTransform.localScale = scale;
	}

}
