/*
 * Connects on-screen buttons to the player: each handler passes a press or release to the HeroCtrl
 * in Player, and Update re-picks the attack button's sprite every frame from the Animator's
 * "Sword" bool. The shield handlers set the Animator's "isBlocking" bool and the ActiveWeapon
 * shield flag together.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroUIController : MonoBehaviour
{
	/// <summary>
	/// Must be assigned before the first Update, which reads this object's Animator every frame.
	/// </summary>
	public HeroCtrl Player;
	private GameManager GM;
	[HideInInspector]
	public bool isInteracting = false;

	public GameObject attackBtn;
	private bool isBatActive = false;

	public Sprite punchAttack, batAttack;

	void Start()
	{
	}

	void Update()
	{
		if (Player.GetComponent<Animator>().GetBool("Sword"))
		{
			// overrideSprite changes what is shown while leaving the Image's own sprite untouched.
			attackBtn.GetComponent<Image>().overrideSprite = batAttack;
		}
		else
		{
			attackBtn.GetComponent<Image>().overrideSprite = punchAttack;
		}

	}

	#region UseConsolidated

	public void AttackWeaponDown()
	{
		Player.AttackWeaponDown();
	}

	public void AttackWeaponUp()
	{
		Player.AttackWeaponUp();
	}

	public void Attack1Down()
	{
		Player.Attack1Down();
	}

	public void Attack1Up()
	{
		Player.Attack1Up();
	}

	public void JumpBtnPressed()
	{
		Player.JumpBtnPressed();
	}

	public void JumpBtnUp()
	{
		Player.JumpBtnUp();
	}

	public void SneakToggle()
	{
		Player.SneakToggle();
	}

	public void sneakUp()
	{
		Player.sneakUp();
	}

	public void InteractDown()
	{
		Player.InteractDown();
		// Set after forwarding and cleared by InteractUp, so it tracks whether the interact button
		// is held.
		isInteracting = true;
	}

	public void InteractUp()
	{
		Player.InteractUp();
		isInteracting = false;
	}

	public void WeaponTogDown()
	{
		Player.WeaponTogDown();
	}

	public void WeaponTogUp()
	{
		Player.WeaponTogUp();
	}

	public void ShieldBtnDown()
	{
		Player.gameObject.GetComponent<Animator>().SetBool("isBlocking", true);
		Player.gameObject.GetComponent<ActiveWeapon>().isShieldActive = true;
	}

	public void ShieldBtnUp()
	{
		Player.gameObject.GetComponent<Animator>().SetBool("isBlocking", false);
		Player.gameObject.GetComponent<ActiveWeapon>().isShieldActive = false;
	}

	public void ChangePlayerWeaponState()
	{
		Player.gameObject.GetComponent<ActiveWeapon>().ChangePlayerWeaponState();
	}
	#endregion
}
