using System.Linq;
using UnityEngine;

/// <summary>
/// Every weapon of the game, and the tables of weapon levels.
/// </summary>


public class WeaponManager : MonoBehaviour {


	[System.Serializable]
	public class WeaponInfo{
		public enum Rarity {common, rare, epic, legendary, boss}

		public int identifier;
		public string name;
		public Rarity rarity;
		public float damage;
		public float length;

		public Sprite Card
		{
			get{ return WeaponCardManager.Instance.GetCard (identifier); }
		}
	}

	// The attack multiplier by weapon level; level 1 is the base, and level 0 (a weapon not owned,
	// such as the custom duel's random pick) fights at the base too.
	public static float[] levelAttackBoost = { 1, 1, 1.15f, 1.3f, 1.5f, 1.75f };
	// The silver to go from level n to n + 1, at index n - 1.
	public static int[] levelUpgradeCost = { 500, 1500, 4000, 10000 };
	public static int maxLevel = levelAttackBoost.Length - 1;


	public WeaponInfo[] weapons;
	static WeaponManager instance;

	public static WeaponManager Instance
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
	

	public WeaponInfo GetWeapon(int id)
	{
		foreach (WeaponInfo info in weapons) {
			if (info.identifier == id) {
				return info;
			}
		}
		return null;
	}

	public WeaponInfo[] GetOwnedWeapons()
	{
		return weapons.Where (w => SaveGame.Instance.GetWeaponSave (w.identifier).Owned).ToArray ();
	}

	/// <summary>
	/// Common, rare and epic weapons, owned or not: the pool of a random pick.
	/// </summary>
	public WeaponInfo[] NoLegendary
	{
		get{ return weapons.Where (w => w.rarity < WeaponInfo.Rarity.legendary).ToArray (); }
	}

	public WeaponInfo[] OwnedSortedInfo
	{
		get{ return GetOwnedWeapons ().OrderBy (w => w.rarity).ThenBy (w => w.identifier).ToArray (); }
	}

}
