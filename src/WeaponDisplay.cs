/*
 * One clickable weapon tile. SetWeapon stores the info and the show-level flag, reads ownership
 * from the save for non-negative ids, and adds the lock overlay as a child when the weapon is not
 * owned. Refresh then draws the card, name and level. A click on an owned tile goes to the
 * manager's DisplaySelected; a click on an unowned tile only plays the failure sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class WeaponDisplay : MonoBehaviour, IPointerClickHandler {

	public WeaponManager.WeaponInfo info;
	public WeaponDisplayManager manager;
	public Image background;
	public Image card;
	public Text nameTxt;
	public Text levelTxt;
	public Image lockedImage;
	public AudioSource switchSuccessful;
	public AudioSource switchFailed;

	public float transparency = 63 / 255.0f;

	bool owned = true;
	bool showLevel = true;

	// Use this for initialization
	void Start () {
		
	}

	public void SetWeapon(WeaponManager.WeaponInfo weaponInfo)
	{
		// Levels are shown unless a caller passes false.
		SetWeapon (weaponInfo, true);
	}

	public void SetWeapon(WeaponManager.WeaponInfo weaponInfo, bool showLevel)
	{
		info = weaponInfo;
		this.showLevel = showLevel;
		if (info.identifier >= 0) {
			var weaponSave = SaveGame.Instance.GetWeaponSave (info.identifier);
			owned = weaponSave.Owned;
			if (!owned)
				Instantiate (lockedImage, gameObject.transform);
		}
		Refresh ();
	}

	public void Refresh()
	{
		card.sprite = info.Card;
		nameTxt.text = info.name;
		// GetColour is called through manager, so manager must be assigned before SetWeapon or
		// Refresh runs.
		nameTxt.color = manager.GetColour (info.rarity);
		var level = SaveGame.Instance.GetWeaponSave (info.identifier).level;
		// A level of 0, or showLevel false, leaves the level text empty.
		if (level > 0 && showLevel) {
			levelTxt.text = level.ToString();
			levelTxt.color = manager.GetColour (info.rarity);
		} else
			levelTxt.text = string.Empty;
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
		var scale = card.rectTransform.localScale;
		scale.x *= -1;
		card.rectTransform.localScale = scale;
	}

}
