/*
 * Exercises the main menu, which the GameTest constructor has already started. The tests use
 * MainMenu calls with an optional argument, scene loads and waits, then read the results from the
 * log, PlayerPrefs, transforms and buttons.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuStartsSoundMusicAdsAndTheFeedbackPopupFromTheSecondVisit ()
	{
		Wait (1);
		Assert.True (Get<AudioSource> ("BGsound").isPlaying);
		Assert.Equal ("SoundOn", Get<RawImage> ("SoundBtn").texture.name);
		Assert.Equal (Vector3.zero, Obj ("FeedbackPopup").transform.localScale);
		string ads = log.ToString ();
		Assert.Contains ("[ads] CallInterstitialAd: MainMenu", ads);
		// IndexOf gives −1 when cacheInterstitial is missing, which falls outside the range, so it
		// must appear and come before the single showInterstitial line.
		Assert.InRange (ads.IndexOf ("cacheInterstitial"), 0, ads.IndexOf ("showInterstitial"));
		Assert.Single (ads.Split ('\n'), l => l.Contains ("showInterstitial"));

		// Only the second visit pops up the feedback panel and hides Play. NotNow brings Play back
		// and leaves FeedbackCount at 0.
		Run ("load 0");
		Wait (1.1f);
		Assert.Equal (Vector3.one, Obj ("FeedbackPopup").transform.localScale);
		Assert.False (Obj ("PlayBtn").activeSelf);
		Call ("MainMenu", "NotNowPressed");
		Assert.True (Obj ("PlayBtn").activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("FeedbackCount"));
	}

	[Fact]
	public void MenuButtonsToggleSoundMusicSettingsAndOpenTheStore ()
	{
		Wait (0.5f);
		// Turning the sound off clears the button texture at once, and it shows SoundOff after a
		// reload.
		Call ("MainMenu", "SoundBtnPressed");
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Assert.Null (Get<RawImage> ("SoundBtn").texture);
		Call ("MainMenu", "MusicBtnPressed");
		Assert.False (Get<AudioSource> ("BGsound").isPlaying);
		Call ("MainMenu", "MusicBtnPressed");
		Assert.True (Get<AudioSource> ("BGsound").isPlaying);

		// Each settings press animates the popup in or out over about a second, and the logo hides
		// while it is open.
		Call ("MainMenu", "settingsBtnPressed");
		Wait (1.1f);
		Assert.Equal (Vector3.one, Obj ("SettingsPopup").transform.localScale);
		Assert.False (Obj ("Logo").activeSelf);
		Call ("MainMenu", "settingsBtnPressed");
		Wait (1.1f);
		Assert.Equal (Vector3.zero, Obj ("SettingsPopup").transform.localScale);

		Call ("MainMenu", "RateBtnPressed");
		Call ("MainMenu", "MoreGameBtnPressed");
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/details?id=com.example.policeairplane.prisonescape", log.ToString ());
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/developer?id=Sample+Studio", log.ToString ());

		// Back in the menu, Sound keeps its choice and Music alone decides the music.
		Run ("load 0", "wait 0.5");
		Assert.Equal ("SoundOff", Get<RawImage> ("SoundBtn").texture.name);
		Assert.True (Get<AudioSource> ("BGsound").isPlaying);
		Call ("MainMenu", "SoundBtnPressed");
		Call ("MainMenu", "MusicBtnPressed");
		Run ("load 0", "wait 0.5");
		Assert.False (Get<AudioSource> ("BGsound").isPlaying);
	}

	[Fact]
	public void BackReturnsOnlyOnceTheScreenHasSettled ()
	{
		Wait (0.5f);
		// A Back pressed while the level panel is still sliding in is ignored. Once the panel has
		// settled, Back sends it to y = −800 and brings Play back.
		Call ("MainMenu", "PlayBtnPressed");
		Call ("MainMenu", "BackBtnPressed", "BackBtn");
		Wait (2.1f);
		Assert.Equal (Vector3.zero, Obj ("easy").transform.localPosition);
		Call ("MainMenu", "BackBtnPressed", "BackBtn");
		Wait (1.1f);
		Assert.Equal (new Vector3 (0, -800, 0), Obj ("easy").transform.localPosition);
		Assert.Equal (Vector3.zero, Obj ("PlayBtn").transform.localPosition);
	}

	[Fact]
	public void ModeAndLevelChoiceLoadsTheLevelBehindTheLoadingScreen ()
	{
		// With Medium unlocked to 3, Level3 is enabled and Level4 is disabled and shows its unlock
		// child. Choosing level 3 loads scene 2 after one loading step.
		PlayerPrefs.SetInt ("Medium", 3);
		Wait (0.5f);
		Call ("MainMenu", "PlayBtnPressed");
		Wait (2.1f);
		Call ("MainMenu", "ModeSelect", "medium");
		Assert.Equal (GeneratePrisoners.GameLevel.Medium, GeneratePrisoners.currentGameLevel);
		Assert.Equal ("MEDIUM", PlayerPrefs.GetString ("MODE"));
		Wait (2.1f);
		Assert.True (Get<Button> ("Level3").interactable);
		Assert.False (Get<Button> ("Level4").interactable);
		Assert.False (Obj ("Level3").transform.FindChild ("unlock").gameObject.activeSelf);
		Assert.True (Obj ("Level4").transform.FindChild ("unlock").gameObject.activeSelf);

		Call ("MainMenu", "LevelSelected", "3");
		Wait (1.1f);
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (1, LoadingTimer.iterator);
		Assert.Equal (3, Get<GeneratePrisoners> ("generatePrisons").levelNumber);
	}

	[Fact]
	public void LevelsMapToScenesAtEachBoundary ()
	{
		// Each pair is a level at the edge of a range and the scene it loads: 2 → 1, 5 → 2, 6 and
		// 8 → 3, 9 and 12 → 4, 13 and 15 → 5, 16 → 6.
		int[,] levelToScene = { { 2, 1 }, { 5, 2 }, { 6, 3 }, { 8, 3 }, { 9, 4 }, { 12, 4 }, { 13, 5 }, { 15, 5 }, { 16, 6 } };
		for (int i = 0; i < levelToScene.GetLength (0); i++) {
			Run ("load 0");
			PlayerPrefs.SetInt ("LevelSelected", levelToScene [i, 0]);
			Call ("MainMenu", "ChangeLevel");
			Assert.Equal (levelToScene [i, 1], Application.loadedLevel);
		}
	}

	[Fact]
	public void OneMusicObjectIsKeptAcrossScenes ()
	{
		// After a round trip through scene 1, a single BGsound remains, and it is the first one.
		GameObject music = Obj ("BGsound");
		Run ("load 1", "load 0");
		Wait (0.1f);
		Assert.Single (Engine.Active (), g => g.name == "BGsound");
		Assert.Same (music, Obj ("BGsound"));
		Assert.Same (music.GetComponent<BGSoundScript> (), BGSoundScript.instance);
	}

	[Fact]
	public void ThePrisonerWalksTheWaypointsAndWrapsToTheFirst ()
	{
		Wait (2);
		// Touching a waypoint sends the prisoner to the next one, and the fifth wraps to the
		// first. A touch by MenuPlayer changes nothing.
		NavAgentMove prisoner = Get<NavAgentMove> ("Prisoner123");
		Assert.Equal ("1", prisoner.FollowObject.name);
		Assert.True (Obj ("Prisoner123").transform.position.x > 5);
		Run ("touch 1 Prisoner123");
		Assert.Equal ("2", prisoner.FollowObject.name);
		Run ("touch 5 Prisoner123");
		Assert.Equal ("1", prisoner.FollowObject.name);
		Run ("touch 3 MenuPlayer");
		Assert.Equal ("1", prisoner.FollowObject.name);
	}

	[Fact]
	public void ScreenshotsAreNumberedOnFromTheStoredCounter ()
	{
		// The stored counter names the file and then rises by one. The empty file is written to
		// the working directory, so it is deleted afterwards.
		PlayerPrefs.SetInt ("Screenshot", 7);
		Run ("load 0", "wait 0.1", "key K", "wait 0.1");
		Assert.True (File.Exists ("Screenshot7.png"));
		Assert.Equal (8, PlayerPrefs.GetInt ("Screenshot"));
		File.Delete ("Screenshot7.png");
	}
}
