/*
 * Creates a WeaponDisplay child for each entry of OwnedSortedInfo, passing showLevel on. It keeps
 * the highlights matched to the current choice: equippedWeaponID in selection mode, otherwise
 * player one's or player two's default weapon in SelectMenuControl. DisplaySelected, called by the
 * tiles, stores the choice, saving only in selection mode, and then re-highlights. Unlike the suit
 * manager, it lets both players pick the same weapon and does not flip player two's tiles. It also
 * supplies the rarity colours that the tiles use.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class WeaponDisplayManager : MonoBehaviour {

	public WeaponDisplay displayTemplate;
	public bool selection = false;
	public WeaponSidePanel sidePanel;
	//  used when selecting default weapon
	public bool p1 = true;
	public bool showLevel = true;
	public List<WeaponDisplay> displays = new List<WeaponDisplay>();


	/// <summary>
	/// Channels are written as 0–255 values divided down to Unity's 0–1 range.
	/// </summary>
	public Color common = new Color (32 / 255.0f, 223 / 255.0f, 101 / 255.0f, 1);
	public Color rare = new Color (32 / 255.0f, 167 / 255.0f, 223 / 255.0f, 1);
	public Color epic = new Color (223 / 255.0f, 32 / 255.0f, 64 / 255.0f, 1);
	public Color legendary = new Color (255 / 255.0f, 223 / 255.0f, 32 / 255.0f, 1);
	public Color boss = new Color (156 / 255.0f, 62 / 252.0f, 32 / 255.0f, 1);

	// Use this for initialization
	void Start () {
		this.enabled = false;
		Setup ();
		RefreshSelected ();
	}

	void Setup()
	{
		var sortedWeapons = WeaponManager.Instance.OwnedSortedInfo;
		var weaponArr = new WeaponDisplay[sortedWeapons.Length];
		
		for (int i = 0; i < sortedWeapons.Length; ++i) {

			weaponArr [i] = Instantiate (displayTemplate, gameObject.transform);
			// This assignment has to come before SetWeapon, because SetWeapon's Refresh asks this
			// manager for rarity colours.
			weaponArr[i].manager = this;
			weaponArr[i].SetWeapon (sortedWeapons [i], showLevel);
		}

		foreach (WeaponDisplay wd in weaponArr) {
			displays.Add (wd);
		}
	}

	/// <summary>
	/// Redraws each tile's card, name and level text, for example after a level change. Highlights
	/// are left as they are.
	/// </summary>
	public void Refresh()
	{
		foreach (WeaponDisplay wd in displays) {
			wd.Refresh ();
		}
	}

	void RefreshSelected()
	{
		if (selection) {
			foreach (WeaponDisplay wd in displays) {
				wd.SetSelected (wd.info.identifier == GameState.Instance.equippedWeaponID);
			}
		} else {
			if (p1) {
				foreach (WeaponDisplay wd in displays) {
					wd.SetSelected (wd.info.identifier == SelectMenuControl.Instance.p1DefaultWeapon);
				}
			} else {
				foreach (WeaponDisplay wd in displays) {
					wd.SetSelected (wd.info.identifier == SelectMenuControl.Instance.p2DefaultWeapon);
				}
			}
		}
			
		// Here the side panel refreshes after the highlights are set.
		if (sidePanel != null)
			sidePanel.Refresh ();
	}

	public Color GetColour(WeaponManager.WeaponInfo.Rarity rarity)
	{
		switch (rarity) {
			case WeaponManager.WeaponInfo.Rarity.common:
				return common;
			case WeaponManager.WeaponInfo.Rarity.rare:
				return rare;
			case WeaponManager.WeaponInfo.Rarity.epic:
				return epic;
			case WeaponManager.WeaponInfo.Rarity.legendary:
				return legendary;
			case WeaponManager.WeaponInfo.Rarity.boss:
				return boss;
			default:
				// A rarity with no case here is drawn in white.
				return Color.white;
		}
	}




	public void DisplaySelected(WeaponDisplay display)
	{
		if (selection) {
			GameState.Instance.equippedWeaponID = display.info.identifier;
			SaveGame.Instance.SaveExt ();
		} else {
			if (p1)
				SelectMenuControl.Instance.p1DefaultWeapon = display.info.identifier;
			else
				SelectMenuControl.Instance.p2DefaultWeapon = display.info.identifier;
		}

		RefreshSelected ();
	}
}
