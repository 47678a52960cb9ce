/*
 * Play-mode tests that drive level 6 through scripted Run commands and check the plane's intro
 * hand-over, landing gear, demo loop, flight controls, checkpoints, height warning, drop outcome
 * and camera. StartPlaneDrop is the shared start, and the Drop helper builds each drop case from a
 * checkpoint count, a drop-zone choice and a height. Several tests move C17 by hand and then wait
 * 0.1 s so that per-frame code can react before the asserts run.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlaneTests : GameTest
{
	/// <summary>
	/// Loads level 6, finishes the intro camera and dismisses the hint, so that gameplay control is
	/// live for the tests that use it.
	/// </summary>
	static void StartPlaneDrop ()
	{
		Run ("load 6", "wait 0.1", "call IntroCamera OnAnimationComplete", "call UIController HintOK");
	}

	[Fact]
	public void TheIntroCameraHandsOverToTheGameplayCameraAndUI ()
	{
		Run ("load 6", "wait 0.1");
		Assert.False (Obj ("Camera").activeSelf);
		Run ("call IntroCamera OnAnimationComplete");
		Assert.False (Obj ("IntroCamera").activeSelf);
		Assert.True (Obj ("Camera").activeSelf);
		Assert.True (Obj ("GameplayUI").activeSelf);
	}

	[Fact]
	public void TheGearFlipsOncePerCrossingOfSeventy ()
	{
		Run ("load 6", "wait 0.1");
		Animator gear = Get<Animator> ("C17");
		Assert.True (gear.GetBool ("GearUp") && !gear.GetBool ("GearDown"));
		// Clearing GearUp and waiting checks that it is not set again every frame while the plane
		// stays below 70.
		gear.SetBool ("GearUp", false);
		Wait (0.1f);
		Assert.False (gear.GetBool ("GearUp"));
		Obj ("C17").transform.position = new Vector3 (0, 70, 0);
		Wait (0.1f);
		Assert.True (gear.GetBool ("GearDown") && !gear.GetBool ("GearUp"));
		gear.SetBool ("GearDown", false);
		Wait (0.1f);
		Assert.False (gear.GetBool ("GearDown"));
		// Going back above 70 raises the gear again, so each crossing of 70 flips the gear exactly
		// once.
		Obj ("C17").transform.position = new Vector3 (0, 70.5f, 0);
		Wait (0.1f);
		Assert.True (gear.GetBool ("GearUp"));
	}

	[Fact]
	public void TheDemoLoopLandsAndTakesOffEveryFiveSeconds ()
	{
		StartPlaneDrop ();
		Run ("call C17 LandingMode", "wait 1");
		AnimationState doors = Get<Animation> ("C17") ["RampDoorsOpen"];
		Assert.True (Flag ("C17", "GearDown"));
		Assert.Equal (1, doors.time, 2);
		Run ("call C17 CloseDoors", "wait 0.5");
		// CloseDoors leaves the clip running: from 1 s it reaches 1.5 s after another 0.5 s.
		Assert.Equal (1.5f, doors.time, 2);
		// About 5.1 s after LandingMode the plane takes off with gear up, and the door clip reads
		// 1.9 s.
		Wait (3.6f);
		Assert.True (Flag ("C17", "GearUp"));
		Assert.Equal (1.9f, doors.time, 2);
		Wait (5);
		Assert.True (Flag ("C17", "GearDown"));
	}

	[Fact]
	public void ThePlaneFliesOnGearGasBrakeSteeringAndTilt ()
	{
		StartPlaneDrop ();
		FlightScript flight = Get<FlightScript> ("C17");
		Run ("call UIController Gear_Drive", "call UIController HitGasDown", "wait 1", "call UIController HitGasUp");
		// One second of gas in Drive gear gives a speed of 50.
		Assert.Equal (50, flight.speed, 0);
		Run ("call UIController isBrake true", "wait 1");
		// Braking cuts the speed to somewhere in 15–22 and leaves gearNo at -1.
		Assert.InRange (flight.speed, 15, 22);
		Assert.Equal (-1, Get<UIControllerPara> ("UIController").gearNo);
		float braked = flight.speed;
		Run ("call UIController Gear_Reverse", "call UIController HitGasDown", "wait 1");
		// One second of reverse gas lowers the speed by 10 from the braked value.
		Assert.Equal (braked - 10, flight.speed, 1);
		Run ("call UIController HitGasUp");

		Run ("call UIController ChangeControl", "call UIController Right", "wait 1", "call UIController NoDirection");
		Assert.Equal (30, Obj ("C17").transform.eulerAngles.y, 0);
		float height = Obj ("C17").transform.position.y;
		// In tilt control, the tilt input -1, 0.5, 0 brings the yaw back to 0, pitches the plane
		// to 345° (15° nose-up), and the plane climbs.
		Run ("call UIController ChangeControl", "tilt -1 0.5 0", "wait 1");
		Assert.Equal (0, Obj ("C17").transform.eulerAngles.y, 0);
		Assert.Equal (345, Obj ("C17").transform.eulerAngles.x, 0);
		Assert.True (Obj ("C17").transform.position.y > height);
	}

	[Fact]
	public void CheckpointsCountOnceAndTheDropZoneIsKnownWhileInside ()
	{
		StartPlaneDrop ();
		FlightScript flight = Get<FlightScript> ("C17");
		Assert.Equal (3, flight.totalCheckpoints);
		// Touching Checkpoint1 again after leaving it does not count a second time.
		Run ("touch C17 Checkpoint1", "part C17 Checkpoint1", "touch C17 Checkpoint1");
		Assert.Equal (1, flight.checkpointsReached);
		Run ("touch C17 DropZone");
		Assert.True (flight.inDropZone);
		Run ("part C17 DropZone");
		Assert.False (flight.inDropZone);
	}

	[Fact]
	public void TheHeightWarningLightsBelowFourHundred ()
	{
		StartPlaneDrop ();
		Wait (0.1f);
		Assert.Equal ("WarningOff", Get<Image> ("HeightWarning").sprite.name);
		// At 399, one unit below the 400 limit, lowHeight is set and the sprite changes from
		// WarningOff to WarningOn.
		Obj ("C17").transform.position = new Vector3 (0, 399, 0);
		Wait (0.1f);
		Assert.True (Get<HeightWarning> ("HeightWarning").lowHeight);
		Assert.Equal ("WarningOn", Get<Image> ("HeightWarning").sprite.name);
	}

	/// <summary>
	/// Touches Checkpoint1 through Checkpoint{checkpoints} in order, enters the drop zone only if
	/// inZone is true, sets the height, and waits one step before calling Drop.
	/// </summary>
	static UIControllerPara Drop (int checkpoints, bool inZone, float height)
	{
		StartPlaneDrop ();
		for (int i = 1; i <= checkpoints; i++) Run ("touch C17 Checkpoint" + i);
		if (inZone) Run ("touch C17 DropZone");
		Obj ("C17").transform.position = new Vector3 (0, height, 0);
		Run ("wait 0.1", "call UIController Drop");
		return Get<UIControllerPara> ("UIController");
	}

	[Fact]
	public void ADropSucceedsOnlyInTheZoneHighEnoughAfterEveryCheckpoint ()
	{
		UIControllerPara ui = Drop (3, true, 600);
		Assert.True (ui.successfulDrop && Obj ("Person").activeSelf);
		Assert.Equal ("RampDoorsOpen", Get<Animation> ("C17").playing);
		// GameplayUI is still shown at 4.9 s and gone by 5.2 s, after which the success tween
		// runs.
		Wait (4.9f);
		Assert.True (Obj ("GameplayUI").activeSelf);
		Wait (0.3f);
		Assert.False (Obj ("GameplayUI").activeSelf);
		Assert.True (Get<TweenPosition> ("LevelSuccess0").enabled);

		// A drop outside the zone fails, shows the failure text, and then brings up the fail tween
		// instead of the success tween.
		Assert.False (Drop (3, false, 600).successfulDrop);
		Assert.True (Get<Text> ("LevelFailedText").enabled);
		Wait (5.2f);
		Assert.True (Get<TweenPosition> ("LevelFail0").enabled);
		Assert.False (Get<TweenPosition> ("LevelSuccess0").enabled);

		Assert.False (Drop (2, true, 600).successfulDrop);
		// At 399 the person is dropped but the drop fails; at 20 nothing is dropped and Person
		// stays inactive.
		UIControllerPara low = Drop (3, true, 399);
		Assert.True (low.dropped && !low.successfulDrop);
		Assert.False (Drop (3, true, 20).dropped);
		Assert.False (Obj ("Person").activeSelf);
	}

	[Fact]
	public void TheCameraTurnsToItsTargetUntilTheTargetsRunOut ()
	{
		StartPlaneDrop ();
		Wait (0.1f);
		Transform camera = Obj ("Camera").transform;
		Vector3 toPlane = (Obj ("C17").transform.position - camera.position).normalized;
		Assert.True (Vector3.Distance (camera.rotation * Vector3.forward, toPlane) < 0.01f);
		// Setting index 1 stops the camera from turning: its rotation stays the same after the
		// plane moves.
		Get<LookAt> ("Camera").i = 1;
		Quaternion last = camera.rotation;
		Obj ("C17").transform.position = new Vector3 (500, 100, 0);
		Wait (0.1f);
		Assert.Equal (last.eulerAngles, camera.rotation.eulerAngles);
	}
}
