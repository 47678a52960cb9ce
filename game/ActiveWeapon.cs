using UnityEngine;

/// <summary>
/// Switches the player between fists and the held weapon, driven by the Animator "Sword" flag.
/// </summary>
public class ActiveWeapon : MonoBehaviour
{
	bool isPlayer;  // Is this the player or an NPC?  Set in Awake()

	bool isWeaponActive;

	Animator anim;

	public GameObject BatWeapon;
	public GameObject BatWeaponHolster;
	bool hasBAT;

	public GameObject[] handColliders;

	public GameObject Shield;
	public bool isShieldActive;
	public GameObject[] playerWeapons;
	public GameObject[] playerWeaponHolsters;

	void Awake ()
	{
		anim = GetComponent<Animator> ();

		if (this.gameObject.tag == "Player") {
			isPlayer = true;
		} else {
			isPlayer = false;
		}
	}
	// Use this for initialization
	void Start ()
	{
		print (this.gameObject.name);
	}

	// Update is called once per frame
	void Update ()
	{
		// For the player, the "Sword" bool decides each frame whether hand colliders or the weapon
		// collider deal damage; only one set is live at a time.
		if (this.gameObject.tag == "Player") {
			foreach (GameObject Hand in handColliders) {
				Hand.GetComponent<CapsuleCollider> ().enabled = !anim.GetBool ("Sword");
				Hand.GetComponent<WeaponHit> ().enabled = !anim.GetBool ("Sword");
			}
			BatWeapon.GetComponent<MeshCollider> ().enabled = anim.GetBool ("Sword");
			BatWeapon.GetComponent<WeaponHit> ().enabled = anim.GetBool ("Sword");
		}
	}

	/// <summary>
	/// Arms an NPC for good: the weapon is shown and the hands stop dealing damage.
	/// </summary>
	public void ChangeEnemyWeaponState()
	{
		BatWeapon.SetActive (true);
		anim.SetBool ("Sword", true);
		isWeaponActive = !isWeaponActive;

		foreach (GameObject Hand in handColliders) {
			Hand.GetComponent<CapsuleCollider> ().enabled = false;
			Hand.GetComponent<WeaponHit> ().enabled = false;
		}
	}

	/// <summary>
	/// Toggles between fists and the selected weapon through HeroCtrl's weapon toggle: the "Sword"
	/// flag, and the weapon in hand or in its holster.
	/// </summary>
	public void ChangePlayerWeaponState()
	{
		GetComponent<HeroCtrl> ().WeaponTogDown ();
	}

	public void ShowShield ()
	{
		Shield.SetActive (true);
	}

	public void ShowWeapon()
	{
		BatWeaponHolster.GetComponent<MeshRenderer> ().enabled = true;
	}

	/// <summary>
	/// index is 1-based, so 1 selects playerWeapons[0]; 0 or a value past the array length throws.
	/// </summary>
	public void SelectedWeapon (int index)
	{
		BatWeapon = playerWeapons [index - 1];
		BatWeaponHolster = playerWeaponHolsters [index - 1];
		// HeroCtrl must point at the same objects, or it would draw and holster the old weapon.
		this.gameObject.GetComponent<HeroCtrl> ().weapons.sword_Hand = BatWeapon;
		this.gameObject.GetComponent<HeroCtrl> ().weapons.sword_Holster = BatWeaponHolster;
	}
}
