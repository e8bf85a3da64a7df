/*
 * Raises the equipped weapon's level in exchange for silver. GetCost returns -1 at
 * WeaponManager.maxLevel, which Refresh shows as the max label. ButtonPress spends the cost,
 * increments the saved level and saves. When silver is short, it plays the failure sound and loads
 * the IAP scene instead.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class UpgradeButton : MonoBehaviour {

	public Text costText;
	public Text levelText;

	public AudioSource success;
	public AudioSource failure;

	public string max = "Max";
	public string level = "Level ";
	public string IAPScene = "IAPsMenu";
	public string damage = "damage";

	// Use this for initialization
	void Start () {
		Refresh ();
		this.enabled = false;
	}

	public int GetCost(){
		var level = SaveGame.Instance.GetWeaponSave (GameState.Instance.equippedWeaponID).level;
		if (level >= WeaponManager.maxLevel)
			return -1;
		// Upgrading from level n costs entry n - 1 of the table.
		return WeaponManager.levelUpgradeCost [level - 1];
	}

	public void Refresh()
	{
		int cost = GetCost ();

		if (cost < 0)
			costText.text = max;
		else
			costText.text = cost.ToString ();

		// The boost table is indexed by level directly, so a boost of 0.5 reads as "50% " followed
		// by the damage word.
		levelText.text = level + SaveGame.Instance.GetWeaponSave (GameState.Instance.equippedWeaponID).level + "    " +
		Mathf.Round(WeaponManager.levelAttackBoost[SaveGame.Instance.GetWeaponSave (GameState.Instance.equippedWeaponID).level]*100) + "% " + damage;

	}

	public void ButtonPress()
	{
		int cost = GetCost ();

		if (cost < 0)
			return;
				

		if (GameState.Instance.silver >= cost) {
			success.Play ();

		
			GameState.Instance.silver -= cost;
			SaveGame.WeaponSave weaponSave = SaveGame.Instance.GetWeaponSave (GameState.Instance.equippedWeaponID);
			weaponSave.level++;
			SaveGame.Instance.Save ();

		} else {
			failure.Play ();
			SceneManager.LoadScene (IAPScene);
		}
		Refresh ();
	}
}
