// Stand-in for the hero-controller asset (outside code that no registry serves), written from the
// calls in ActiveWeapon, GeneratePrisoners, HeroUIController and HealthScript: each button sets the
// Animator flag its name says, and the weapon goes to the hand or to its holster.
// Left out: movement, the asset's camera and animations.
using System;
using System.Collections;
using UnityEngine;

public class HeroCtrl : MonoBehaviour
{
	[Serializable]
	public class Weapons
	{
		public GameObject sword_Hand, sword_Holster;
	}

	public Weapons weapons = new Weapons ();

	Animator anim { get { return GetComponent<Animator> (); } }

	/// <summary>Draws the current weapon.</summary>
	IEnumerator NextWeapon ()
	{
		Draw (true);
		yield break;
	}

	/// <summary>Sword on: the weapon in hand; off: the weapon in its holster.</summary>
	void Draw (bool inHand)
	{
		anim.SetBool ("Sword", inHand);
		weapons.sword_Hand.SetActive (inHand);
		weapons.sword_Holster.SetActive (!inHand);
	}

	public void Attack1Down () { anim.SetBool ("Attack1", true); }
	public void Attack1Up () { anim.SetBool ("Attack1", false); }
	public void AttackWeaponDown () { anim.SetBool ("Attack1", true); }
	public void AttackWeaponUp () { anim.SetBool ("Attack1", false); }
	public void JumpBtnPressed () { anim.SetBool ("Jump", true); }
	public void JumpBtnUp () { anim.SetBool ("Jump", false); }
	public void SneakToggle () { anim.SetBool ("Sneak", !anim.GetBool ("Sneak")); }
	/// <summary>The sneak button's release: the toggle keeps its state.</summary>
	public void sneakUp () { }
	public void InteractDown () { anim.SetBool ("Interact", true); }
	public void InteractUp () { anim.SetBool ("Interact", false); }
	public void WeaponTogDown () { Draw (!anim.GetBool ("Sword")); }
	/// <summary>The weapon button's release: the weapon stays where the press put it.</summary>
	public void WeaponTogUp () { }
}

/// <summary>The asset's follow camera: only switched off here.</summary>
public class HeroCamera : MonoBehaviour { }
