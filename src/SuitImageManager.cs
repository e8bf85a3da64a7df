using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class links suit ids to sprite images. 
/// This way selections can be easily tracked between scenes
/// and selection data saved in a save_game using a simple
/// number.
/// </summary>


public class SuitImageManager : MonoBehaviour {


	/// <summary>
	/// Pairs a suit identifier with its sprite so a single number can stand for a suit.
	/// </summary>
	[System.Serializable]
	public class SuitImageInfo{
		public int identifier;
		public Sprite image;
	}


	public SuitImageInfo[] allSuitImages;
	static SuitImageManager instance;

	public static SuitImageManager Instance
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
	/// Returns null when no entry has the identifier; with duplicates the first match wins.
	/// </summary>
	public Sprite GetImage(int id)
	{
		foreach (SuitImageInfo info in allSuitImages) {
			if (info.identifier == id) {
				return info.image;
			}
		}
		return null;
	}

}
