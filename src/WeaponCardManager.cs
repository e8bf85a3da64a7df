using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class links weapon ids to sprite images. 
/// This way selections can be easily tracked between scenes
/// and selection data saved in a save_game using a simple
/// number.
/// </summary>


public class WeaponCardManager : MonoBehaviour {


	/// <summary>
	/// Pairs a weapon identifier with its card sprite so a single number can stand for a weapon.
	/// </summary>
	[System.Serializable]
	public class WeaponCardInfo{
		public int identifier;
		public Sprite card;
	}


	public WeaponCardInfo[] allWeaponCards;
	static WeaponCardManager instance;

	public static WeaponCardManager Instance
	{
		get{ return instance; }
	}

	/// <summary>
	/// Only the first instance is kept; later copies destroy this component, not the game object.
	/// </summary>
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
	

	/// <summary>
	/// Returns null when no card has the identifier; with duplicates the first match wins.
	/// </summary>
	public Sprite GetCard(int id)
	{
		foreach (WeaponCardInfo info in allWeaponCards) {
			if (info.identifier == id) {
				return info.card;
			}
		}
		return null;
	}


}
