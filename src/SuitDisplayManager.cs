/*
 * Creates a SuitDisplay child for each entry of OwnedSortedSuits, then keeps the highlights
 * matched to the current choice. In selection mode the choice is GameState.equippedSuitID, and
 * picking one saves. Otherwise the choice is player one's or player two's default suit in
 * SelectMenuControl, chosen by p1. Tiles call DisplaySelected, which stores the choice and calls
 * RefreshSelected to re-highlight and refresh the side panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class SuitDisplayManager : MonoBehaviour {

	public SuitDisplay displayTemplate;
	public bool selection = false;
	public SuitSidePanel sidePanel;
	//  used when selecting default suit
	public bool p1 = true;
	public List<SuitDisplay> displays = new List<SuitDisplay>();


	// Use this for initialization
	void Start () {
		this.enabled = false;
		Setup ();
		RefreshSelected ();
	}

	void Setup()
	{
		var sortedsuits = SuitManager.Instance.OwnedSortedSuits;
		var suitArr = new SuitDisplay[sortedsuits.Length];
		
		for (int i = 0; i < sortedsuits.Length; ++i) {

			suitArr [i] = Instantiate (displayTemplate, gameObject.transform);
			// The manager must be set on each tile before it is clicked, since OnPointerClick
			// calls back through it.
			suitArr[i].manager = this;
			suitArr[i].SetSuit (sortedsuits [i]);
			if (!p1) {
				suitArr [i].Flip ();
			}
		}

		foreach (SuitDisplay sd in suitArr) {
			displays.Add (sd);
		}
	}

	void RefreshSelected()
	{

		if (sidePanel != null)
			sidePanel.Refresh ();

		if (selection) {
			foreach (SuitDisplay sd in displays) {
				sd.SetSelected (sd.info.identifier == GameState.Instance.equippedSuitID);
			}
		} else {
			if (p1) {
				foreach (SuitDisplay sd in displays) {
					sd.SetSelected (sd.info.identifier == SelectMenuControl.Instance.p1DefaultSuit);
				}
			} else {
				foreach (SuitDisplay sd in displays) {
					sd.SetSelected (sd.info.identifier == SelectMenuControl.Instance.p2DefaultSuit);
				}
			}
		}


	}


	public void DisplaySelected(SuitDisplay display)
	{

		if (!selection) {
			// Can't choose enemy suit
			if (!p1 && display.info.identifier == SelectMenuControl.Instance.p1DefaultSuit ||
				p1 && (display.info.identifier == SelectMenuControl.Instance.p2DefaultSuit &&
					display.info.identifier >= 0))
				return;
		}

		if (selection) {
			GameState.Instance.equippedSuitID = display.info.identifier;
			SaveGame.Instance.SaveExt ();
		} else {
			if (p1)
				SelectMenuControl.Instance.p1DefaultSuit = display.info.identifier;
			else
				SelectMenuControl.Instance.p2DefaultSuit = display.info.identifier;
		}

		RefreshSelected ();
	}
}
