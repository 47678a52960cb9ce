/*
 * Plays the glide scenes through host commands. Glide sets the MODE preference, loads the scene,
 * dismisses the hint and, unless told otherwise, opens the parachute and waits 1.6 s. The tests
 * then touch checkpoints, tilt the device or call UIController buttons, and read the outcome from
 * flags, preferences and the fail text.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GlideTests : GameTest
{
	static ParagliderCollision Glide (string mode, int scene = 7, bool open = true)
	{
		// MODE is set before the load so the scene picks its checkpoint group. HintOK is needed
		// because time stands still until it is pressed.
		PlayerPrefs.SetString ("MODE", mode);
		Run ("load " + scene, "wait 0.1", "call UIController HintOK");
		if (open) Run ("call UIController OpenParachute", "wait 1.6");
		return Get<ParagliderCollision> ("Paraglider");
	}

	/// <summary>
	/// A disabled fail text counts as no message and gives null.
	/// </summary>
	static string FailText () { return Get<Text> ("LevelFailedText").enabled ? Get<Text> ("LevelFailedText").text : null; }

	[Fact]
	public void ALandingAfterEveryCheckpointCompletesTheLevel ()
	{
		ParagliderCollision glider = Glide ("EASY");
		Assert.True (glider.parachuteOpened && Flag ("Diver", "OpenParachute"));
		Assert.Equal (-20, Get<Rigidbody> ("Paraglider").velocity.y);
		Assert.StartsWith ("Height: 33", Get<Text> ("HeightText").text);
		// EasyMode2 is touched twice but counts once, so two visits cover the Easy group and the
		// landing succeeds. After 2.1 s time stops, the timer is off and LevelsUnlocked is 8, the
		// scene after 7.
		Run ("touch Paraglider EasyMode1", "touch Paraglider EasyMode2", "touch Paraglider EasyMode2", "touch Paraglider LandZone");
		Assert.Equal (2, glider.checkpointsVisited);
		Assert.True (Get<ParaglideController> ("Paraglider").landed && Flag ("Diver", "Land"));
		Wait (2.1f);
		Assert.Equal (0, Time.timeScale);
		Assert.False (Get<GameManager> ("GameManager").allowTimer);
		Assert.Equal (8, PlayerPrefs.GetInt ("LevelsUnlocked"));
		// With 10 already stored, LevelComplete leaves it at 10, so the unlock does not fall.
		PlayerPrefs.SetInt ("LevelsUnlocked", 10);
		Run ("call UIController LevelComplete");
		Assert.Equal (10, PlayerPrefs.GetInt ("LevelsUnlocked"));
		Assert.True (Get<TweenPosition> ("LevelSuccess0").enabled);
		Assert.Null (FailText ());
	}

	[Fact]
	public void ModeChoosesTheCheckpointGroupAndALandingWithoutAllFails ()
	{
		ParagliderCollision glider = Glide ("MEDIUM");
		// MEDIUM shows only its own group, ordered Mode1 to Mode3. Landing after two of the three
		// fails and freezes the body.
		Assert.False (Obj ("EasyMode").activeSelf || Obj ("HardMode").activeSelf);
		Assert.Equal (new[] { Obj ("MediumMode1"), Obj ("MediumMode2"), Obj ("MediumMode3") }, glider.checkpoints);
		Run ("touch Paraglider MediumMode1", "touch Paraglider MediumMode2", "touch Paraglider LandZone");
		Assert.Equal ("You must visit all the checkpoints.", FailText ());
		Assert.True (Get<Rigidbody> ("Paraglider").isKinematic);
		Wait (2.1f);
		Assert.True (Get<TweenPosition> ("LevelFail0").enabled);
		Assert.False (Get<TweenPosition> ("LevelSuccess0").enabled);
	}

	[Fact]
	public void FlippingCrashingAndDrowningFailTheFlight ()
	{
		Glide ("HARD");
		// A 70° roll fails within 0.1 s.
		Run ("tilt 0 0 -70", "wait 0.1");
		Assert.Equal ("Try to keep it straight.", FailText ());
		Wait (2.1f);
		Assert.True (Get<TweenPosition> ("LevelFail0").enabled);

		// The tilt keeps its value across loads, so it is cleared before the next flight.
		Run ("tilt 0 0 0");
		Glide ("HARD", 9);
		Run ("touch Paraglider Hill");
		Assert.Equal ("Try not to hit other objects.", FailText ());
		Assert.Equal (0, Get<ParaglideController> ("Paraglider").speedFactor);

		Glide ("HARD");
		// Dropping to y = −11 counts as water, so the splash shows and its sound plays.
		Obj ("Paraglider").transform.position = new Vector3 (0, -11, 0);
		Wait (0.1f);
		Assert.True (Obj ("Splash").activeSelf);
		Assert.Equal ("Splash", Get<AudioSource> ("Paraglider").clip.name);
		Wait (2.1f);
		Assert.True (Get<TweenPosition> ("LevelFail0").enabled);
	}

	[Fact]
	public void FreeFallBelowFiveHundredIsTooLateToOpenTheParachute ()
	{
		// Without the parachute, the tilt drifts the diver past x = 1. The chance to open ends
		// between 6 and 7 s into the fall; after that the parachute stays shut and a crash gives
		// the height message.
		ParagliderCollision glider = Glide ("EASY", 7, false);
		Run ("tilt 0.5 0 -0.5");
		Wait (6);
		Assert.True (Obj ("Paraglider").transform.position.x > 1);
		Assert.True (glider.canOpenParachute);
		Wait (1);
		Assert.False (glider.canOpenParachute);
		Assert.True (Flag ("Diver", "Fall"));
		Assert.False (Obj ("LandZone").activeSelf);
		Run ("call UIController OpenParachute", "wait 1.6");
		Assert.False (glider.parachuteOpened);
		Run ("touch Paraglider Hill");
		Assert.Equal ("Open parachute at a greater height.", FailText ());
		Wait (1.5f);
		Assert.True (Get<TweenPosition> ("LevelFail0").enabled);
	}

	[Fact]
	public void TheLevelWaitsForTheHintAndPausesOnlyAtFullSpeed ()
	{
		// PauseGame acts only at full speed, so at 0.3 it is ignored. At 1 it stops time and swaps
		// the in-game UI for the pause panel.
		Run ("load 7", "wait 0.1");
		Assert.Equal (0, Time.timeScale);
		Assert.False (Get<OrbitCam_Simple> ("Camera").enabled);
		Run ("call UIController HintOK");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Get<OrbitCam_Simple> ("Camera").enabled);
		Assert.False (Obj ("LevelObjective").activeSelf);

		Time.timeScale = 0.3f;
		Run ("call UIController PauseGame");
		Assert.False (Obj ("PausePanel").activeSelf);
		Time.timeScale = 1;
		Run ("call UIController PauseGame");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Obj ("PausePanel").activeSelf && !Obj ("InGame").activeSelf && !Obj ("PauseButton").activeSelf);
		Run ("call UIController ResumeGame");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.True (Obj ("InGame").activeSelf && Obj ("PauseButton").activeSelf && !Obj ("PausePanel").activeSelf);
	}

	[Fact]
	public void LevelButtonsRestartGoBackAndGoOnWithNineLeadingToTheMenu ()
	{
		// Scene 9 is the last, so LoadNextLevel from it returns to scene 0. Restarting and leaving
		// both put time back to 1.
		Run ("load 7", "wait 0.1", "call UIController RestartRetry");
		Assert.Equal (7, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		Run ("call UIController LoadNextLevel");
		Assert.Equal (8, Application.loadedLevel);
		Run ("load 9", "wait 0.1", "call UIController LoadNextLevel");
		Assert.Equal (0, Application.loadedLevel);
		Run ("load 9", "wait 0.1", "call UIController BackToMM");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void TheCameraButtonTogglesTheDashboardAndNeutralStopsTheGas ()
	{
		Run ("load 7", "wait 0.1", "call UIController CamChange");
		Assert.True (Obj ("Dashboard").activeSelf);
		Run ("call UIController CamChange");
		Assert.False (Obj ("Dashboard").activeSelf);
		Run ("call UIController Gear_Drive", "call UIController Gear_N");
		Assert.Equal (0, Get<UIControllerPara> ("UIController").isAccelerate);
		Assert.Equal (new Vector3 (-38, -2, 0), Obj ("GearHandle").transform.localPosition);
	}

	[Fact]
	public void TheSoundSliderSetsTheListenerThreeSecondsIn ()
	{
		// A slider set to 0 while paused turns the listener off only between 2.8 and 3.1 s after
		// resuming.
		Run ("load 7", "wait 0.1", "call UIController HintOK", "call UIController PauseGame", "slide SoundSlider 0", "call UIController ResumeGame");
		Wait (2.8f);
		Assert.True (Get<AudioListener> ("Camera").enabled);
		Wait (0.3f);
		Assert.False (Get<AudioListener> ("Camera").enabled);
	}

	[Fact]
	public void TheOrbitCameraFollowsTheMouseWithItsPitchClamped ()
	{
		Run ("load 7", "wait 0.1", "call UIController HintOK", "mouse 3 1", "wait 0.04");
		Transform camera = Obj ("Camera").transform;
		// Euler angles wrap into 0–360, so x = 356 is −4° of pitch. A 50-unit mouse drop stops the
		// pitch at 80.
		Assert.Equal (new Vector3 (356, 25, 0), camera.eulerAngles);
		Assert.Equal (10, Vector3.Distance (camera.position, Obj ("Paraglider").transform.position), 3);
		Run ("mouse 0 -50", "wait 0.04");
		Assert.Equal (80, camera.eulerAngles.x, 3);
	}
}
