/*
 * Play-mode tests for level 10, where lifters are chosen, and level 11, where a man walks to a van
 * and milk is delivered. Each test runs a script of load, wait, call and touch steps, then checks
 * active objects, components, PlayerPrefs and the loaded level. Lifter unlocking only changes when
 * PurchaseSuccessful is called directly. The level picked in the main menu changes what lifter
 * selection loads and whether the man is present.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TemplateTests : GameTest
{
	[Fact]
	public void LiftersBrowseWithTheirLockAndOnlyAnUnlockedOneLoads ()
	{
		Run ("load 10", "wait 0.1", "call LifterSelection RightBtnPressed");
		Assert.False (Obj ("LockImage").activeSelf);
		Assert.True (Obj ("LeftBtn").activeSelf && Obj ("RightBtn").activeSelf);
		// The first RightBtnPressed shows an unlocked lifter with both arrow buttons visible, and
		// sets the Right flag on the panel.
		Assert.True (Flag ("LifterPanel", "Right"));
		Run ("call LifterSelection RightBtnPressed");
		Assert.False (Obj ("LockImage").activeSelf);
		Run ("call LifterSelection RemoveTween");
		Assert.Null (Get<TweenRotation> ("LifterPanel"));
		Run ("call LifterSelection RightBtnPressed");
		// The third lifter is locked: the lock image and UnlockAll appear, and the right arrow is
		// hidden because this is the last lifter.
		Assert.True (Obj ("LockImage").activeSelf && Obj ("UnlockAll").activeSelf);
		Assert.False (Obj ("RightBtn").activeSelf);

		Run ("call LifterSelection UnlockAllBtnPressed");
		// Unlocking without payment only logs "not paid", and Lifter3Unlock stays 0.
		Assert.Contains ("not paid", log.ToString ());
		Assert.Equal (0, PlayerPrefs.GetInt ("Lifter3Unlock"));
		Run ("call LifterSelection SelectBtnPressed");
		// Choosing a locked lifter keeps level 10 loaded.
		Assert.Equal (10, Application.loadedLevel);
		Get<LifterSelection> ("LifterSelection").PurchaseSuccessful ("unlockall");
		Assert.Equal (1, PlayerPrefs.GetInt ("Lifter3Unlock"));
		Assert.False (Obj ("LockImage").activeSelf || Obj ("UnlockAll").activeSelf);

		Run ("call LifterSelection RemoveTween", "call LifterSelection LeftButtonPressed", "call LifterSelection SelectBtnPressed");
		Assert.Equal (2, PlayerPrefs.GetInt ("CurrentLifter"));
		// Selecting lifter 2 stores it in CurrentLifter and loads level 3 by default.
		Assert.Equal (3, Application.loadedLevel);

		// After LevelSelected 7 is chosen in the main menu, the same select loads level 4 instead.
		Run ("load 0", "wait 0.1", "call MainMenu LevelSelected 7", "load 10", "wait 0.1", "call LifterSelection SelectBtnPressed");
		Assert.Equal (4, Application.loadedLevel);
	}

	[Fact]
	public void TheCraneShotEndsIntoPlayAndTheRigGoes ()
	{
		Run ("load 11", "wait 0.1", "call CraneRig OnCraneCamAnimComplete");
		Assert.Null (Engine.Find ("CraneRig"));
		Assert.True (Obj ("Camera").activeSelf && Obj ("GameplayUI").activeSelf);
	}

	[Fact]
	public void TheManWalksUprightAndGetsIntoTheCarInTheFirstLevels ()
	{
		Run ("load 11", "wait 0.1");
		Assert.Equal (1f, Get<Animator> ("Man") ["Speed"]);
		// All three rotation axes are frozen so that the walking man stays upright.
		Assert.Equal (RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ, Get<Rigidbody> ("Man").constraints);
		Run ("touch Man Player");
		Assert.True (Flag ("Man", "EnterCar"));
		Assert.Equal (0f, Get<Animator> ("Man") ["Speed"]);
		// Once he gets in, gravity and his collider are turned off, and the car2 animator starts.
		Assert.False (Get<Rigidbody> ("Man").useGravity || Get<Collider> ("Man").enabled);
		Assert.True (Get<Animator> ("car2").enabled);

		// After LevelSelected 4 is chosen, touching the player leaves no Man object in the scene.
		Run ("load 0", "wait 0.1", "call MainMenu LevelSelected 4", "load 11", "wait 0.1", "touch Man Player");
		Assert.Null (Engine.Find ("Man"));
	}

	[Fact]
	public void MilkIsFilledLoadedAndDeliveredToEveryCustomer ()
	{
		Run ("load 11", "wait 0.1", "call CraneRig OnCraneCamAnimComplete", "call UIController HintOK", "touch Player MilkTank", "wait 5");
		// Filling takes about 10 s: after 5 s the slider is at about half, and the shop stays
		// disabled until the tank is full.
		Assert.Equal (0.5f, Get<Image> ("TankFillSlider").fillAmount, 1);
		Assert.True (Get<ParticleEmitter> ("MilkTank").enabled);
		Assert.False (Get<Collider> ("MilkShop").enabled);
		Run ("wait 5.1");
		Assert.Equal (1, Get<Image> ("TankFillSlider").fillAmount);
		Assert.False (Get<ParticleEmitter> ("MilkTank").emit || Get<Collider> ("MilkTank").enabled);
		Assert.True (Get<Collider> ("MilkShop").enabled);

		// Reaching the shop loads 2 bottles and disables the shop's collider, so the bottles load
		// only once.
		Run ("touch MilkVan MilkShop");
		MilkManager shop = Get<MilkManager> ("MilkShop");
		Assert.Equal (2, shop.MilkBottles_Current);
		Assert.False (Get<Collider> ("MilkShop").enabled);

		// While the van is moving, waiting 3.1 s at Customer1 leaves DropPointsLeft at 0.
		Get<Rigidbody> ("MilkVan").velocity = new Vector3 (0, 0, 2);
		Run ("touch MilkVan Customer1", "wait 3.1");
		Assert.Equal (0, shop.DropPointsLeft);
		Get<Rigidbody> ("MilkVan").velocity = Vector3.zero;
		// With the van stopped, each 3.1 s stop at a customer counts: DropPointsLeft ends at 2,
		// bottles reach 0, and Customer2 is hidden.
		Run ("wait 3.1", "part MilkVan Customer1", "touch MilkVan Customer2", "wait 3.1");
		Assert.Equal (2, shop.DropPointsLeft);
		Assert.Equal (0, shop.MilkBottles_Current);
		Assert.False (Get<Renderer> ("Customer2").enabled);
		// About 2 s after the last delivery, the success tween starts.
		Wait (2.1f);
		Assert.True (Get<TweenPosition> ("LevelSuccess0").enabled);
	}
}
