using UnityEngine;
using UnityEngine.UI;

public class WeaponSidePanel : MonoBehaviour {

	public Text text;
	public Image image;
	public UpgradeButton upgradeButton;

	// Use this for initialization
	void Start () {
		this.enabled = false;
	}
	
	/// <summary>
	/// Always shows the equipped weapon, whatever weapon is highlighted, and its upgrade.
	/// </summary>
	internal void Refresh()
	{
		var weaponInfo = WeaponManager.Instance.GetWeapon (GameState.Instance.equippedWeaponID);
		text.text = weaponInfo.name;
		image.sprite = weaponInfo.Card;
		upgradeButton.Refresh ();

	}
}
