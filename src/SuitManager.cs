/*
 * Keeps the scene's list of suits and answers lookups by id, filtering by ownership through
 * SaveGame. The first instance to wake becomes Instance; a later one removes only its own
 * component, leaving its GameObject.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Every suit of the game.
/// </summary>


public class SuitManager : MonoBehaviour {


	[System.Serializable]
	public class SuitInfo{
		public int identifier;
		public string name;

		public Sprite Image
		{
			get{ return SuitImageManager.Instance.GetImage (identifier); }
		}
	}


	public SuitInfo[] suits;
	static SuitManager instance;

	public static SuitManager Instance
	{
		get{ return instance; }
	}

	void Awake(){
		if (instance != null) {
			Destroy (this);
			return;
		}

		instance = this;
	}

	// Use this for initialization
	void Start () {
		this.enabled = false;
	}
	

	public SuitInfo GetSuit(int id)
	{
		foreach (SuitInfo info in suits) {
			if (info.identifier == id) {
				return info;
			}
		}
		return null;
	}

	public SuitInfo[] GetOwnedSuits()
	{
		// GetSuitSave adds an unowned entry for any suit never saved, so this call can grow the
		// save's list.
		return suits.Where (s => SaveGame.Instance.GetSuitSave (s.identifier).owned).ToArray ();
	}

	public SuitInfo[] SortedSuits
	{
		get{ return suits.OrderBy (s => s.identifier).ToArray (); }
	}

	public SuitInfo[] OwnedSortedSuits
	{
		get{ return GetOwnedSuits ().OrderBy (s => s.identifier).ToArray (); }
	}

}
