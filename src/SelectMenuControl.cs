/*
 * Holds per-match overrides for both players' health, weapon, suit, controller and AI reaction
 * time, and copies them into GameState when Commit is called. Awake keeps the first instance as
 * the static Instance and destroys the game object of any later copy, but every copy first resets
 * GameState's game-over package. Start and Commit both fill unset fields from GameState, so
 * choices written in between by the display managers take priority. Commit turns the random
 * sentinels into concrete weapon and suit identifiers, resolving player one's suit before player
 * two's. GetGold turns player two's health into a gold amount.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;

public class SelectMenuControl : MonoBehaviour {

	static SelectMenuControl instance;
	/// <summary>
	/// Commit skips noPref and leaves GameState's controller as it was; GetController returns null
	/// for it.
	/// </summary>
	[System.Serializable] public enum ControllerType {noPref = 0, player1 = 1, player2, aiBasic, aiAdvanced}
	public ControllerType p1Controller;
	public ControllerType p2Controller;

	/// <summary>
	/// A negative health means unset: Start and Commit replace it with GameState's value.
	/// </summary>
	public float p1Health = -1;
	public float p2Health = -1;

	/// <summary>
	/// Weapon sentinels: below -2 means unset and is filled from GameState. At Commit, -1 picks a
	/// random owned weapon and -2 a random weapon from NoLegendary. Zero or more is a concrete
	/// identifier.
	/// </summary>
	public int p1DefaultWeapon = -3;

	public int p2DefaultWeapon = -3;


	/// <summary>
	/// Copied to GameState only when positive, so zero or negative keeps GameState's reaction time.
	/// </summary>
	public float p1AIReactionTime = -1;
	public float p2AIReactionTime = -1;

	/// <summary>
	/// Same scheme as the weapon fields: -1 draws from owned suits and -2 from SortedSuits.
	/// </summary>
	public int p1DefaultSuit = -3;
	public int p2DefaultSuit = -3;

	public int minGold = 10;
	public int maxGold = 250;
	private float exponent;

	public static SelectMenuControl Instance
	{
		get{ return instance; }
	}

	void Awake()
	{
		GameState.Instance.gameOverPackage = new GameState.GameOverPackage();

		if (instance == null) {
			instance = this;
			return;
		}
		Destroy (gameObject);
	}


	// Use this for initialization
	void Start () {
		this.enabled = false;

		if (p1Health < 0)
			p1Health = GameState.Instance.p1Health;

		if (p2Health < 0)
			p2Health = GameState.Instance.p2Health;




		if (p1DefaultWeapon < -2)
			p1DefaultWeapon = GameState.Instance.p1WeaponId;

		if (p2DefaultWeapon < -2)
			p2DefaultWeapon = GameState.Instance.p2WeaponId;


		if (p1DefaultSuit < -2)
			p1DefaultSuit = GameState.Instance.p1SuitId;

		if (p2DefaultSuit < -2)
			p2DefaultSuit = GameState.Instance.p2SuitId;

		// The exponent is a logarithm with base just under 8 of maxGold/minGold. With the
		// defaults, 250/10 = 25 and log8(25) ≈ 1.55, so GetGold reaches maxGold when p2Health is
		// about 800.
		exponent = Mathf.Log ((float)maxGold / minGold, 8 - 0.00001f);
	}

	internal void Commit()
	{
		if (p1Health < 0)
			p1Health = GameState.Instance.p1Health;

		if (p2Health < 0)
			p2Health = GameState.Instance.p2Health;


		if (p1DefaultWeapon < -2)
			p1DefaultWeapon = GameState.Instance.p1WeaponId;

		if (p2DefaultWeapon < -2)
			p2DefaultWeapon = GameState.Instance.p2WeaponId;


		if (p1DefaultSuit < -2)
			p1DefaultSuit = GameState.Instance.p1SuitId;

		if (p2DefaultSuit < -2)
			p2DefaultSuit = GameState.Instance.p2SuitId;

		GameState.Instance.p1Health = p1Health - 0.01f;
		GameState.Instance.p2Health = p2Health - 0.01f;

		// A concrete id filled in from GameState, including any negative other than -1 or -2,
		// passes through unchanged.
		if (p1DefaultWeapon < 0) {
			if (p1DefaultWeapon == -1) {
				var allWeapons = WeaponManager.Instance.GetOwnedWeapons ();
				int Rand = UnityEngine.Random.Range (0, allWeapons.Length);
				p1DefaultWeapon = allWeapons [Rand].identifier;
			} else if (p1DefaultWeapon == -2) {
				var allWeapons = WeaponManager.Instance.NoLegendary;
				int Rand = UnityEngine.Random.Range (0, allWeapons.Length);
				p1DefaultWeapon = allWeapons [Rand].identifier;
			}
		}

		if (p2DefaultWeapon < 0) {
			if (p2DefaultWeapon == -1) {
				var allWeapons = WeaponManager.Instance.GetOwnedWeapons ();
				int Rand = UnityEngine.Random.Range (0, allWeapons.Length);
				p2DefaultWeapon = allWeapons [Rand].identifier;
			} else if (p2DefaultWeapon == -2) {
				var allWeapons = WeaponManager.Instance.NoLegendary;
				int Rand = UnityEngine.Random.Range (0, allWeapons.Length);
				p2DefaultWeapon = allWeapons [Rand].identifier;
			}
		}


		GameState.Instance.p1WeaponId = p1DefaultWeapon;
		GameState.Instance.p2WeaponId = p2DefaultWeapon;


		if (p1DefaultSuit < 0) {
			if (p1DefaultSuit == -1) {
				var allSuits = SuitManager.Instance.GetOwnedSuits ();
				int Rand = UnityEngine.Random.Range (0, allSuits.Length);
				p1DefaultSuit = allSuits [Rand].identifier;
			} else if (p1DefaultSuit == -2) {
				var allSuits = SuitManager.Instance.SortedSuits;
				int Rand = UnityEngine.Random.Range (0, allSuits.Length);
				p1DefaultSuit = allSuits [Rand].identifier;
			}
		}

		// Player two's random suit excludes player one's suit, so resolving player one first
		// matters; when it is the only suit owned, player two takes from the pool as it is.
		if (p2DefaultSuit < 0) {
			if (p2DefaultSuit == -1) {
				var allSuits = SuitManager.Instance.GetOwnedSuits ();
				var list = allSuits.ToList ();
				// Only the last matching entry is removed because of the break. A duplicate id
				// therefore stays in the pool once.
				for (int i = list.Count - 1; i >= 0; i--)
					if (list [i].identifier == p1DefaultSuit && list.Count > 1) {
						list.RemoveAt (i);
						break;
					}
				int Rand = UnityEngine.Random.Range (0, list.Count);
				p2DefaultSuit = list [Rand].identifier;
			} else if (p2DefaultSuit == -2) {
				var allSuits = SuitManager.Instance.SortedSuits;
				var list = allSuits.ToList ();
				for (int i = list.Count - 1; i >= 0; i--)
					if (list [i].identifier == p1DefaultSuit) {
						list.RemoveAt (i);
						break;
					}
				int Rand = UnityEngine.Random.Range (0, list.Count);
				p2DefaultSuit = list [Rand].identifier;
			}
		}



		GameState.Instance.p1SuitId = p1DefaultSuit;
		GameState.Instance.p2SuitId = p2DefaultSuit;

		// Reaction times below follow the same rule: nothing is overwritten unless a value was set
		// here.
		if (p1Controller != ControllerType.noPref)
			GameState.Instance.p1Controller = GetController (p1Controller);
	
		if (p2Controller != ControllerType.noPref)
			GameState.Instance.p2Controller = GetController (p2Controller);


		if (p1AIReactionTime > 0)
			GameState.Instance.p1AIReactionTime = p1AIReactionTime;

		if (p2AIReactionTime > 0)
			GameState.Instance.p2AIReactionTime = p2AIReactionTime;
	}

	/// <summary>
	/// Maps a menu choice to the controller component type for GameState. Any other value,
	/// including noPref, returns null.
	/// </summary>
	public System.Type GetController(ControllerType type)
	{
		switch(type)
		{
		case ControllerType.player1:
			return typeof(P1NinjaController);
		case ControllerType.player2:
			return typeof(P2NinjaController);
		case ControllerType.aiBasic:
			return typeof(BaseAIController);
		case ControllerType.aiAdvanced:
			return typeof(AdvancedAIController);
		default:
			return null;
		}
	}

	public int GetGold()
	{
		// Before Start fills p2Health from GameState, the negative sentinel yields the minimum.
		if (p2Health < 0)
			return minGold;

		// Health 100 gives 1^1.55·10 = 10, and health 400 gives 4^1.55·10 ≈ 85. Health below 100
		// falls under minGold and is raised to it. maxGold is not an upper cap.
		return Mathf.Max (
			(int)(Mathf.Pow (p2Health/100, exponent) * minGold), 
			minGold);
	}

}
