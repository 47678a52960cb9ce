/*
 * Runs the main menu as tweened screens tracked by currentScreen: Main, Modes and Levelselect.
 * Start applies the stored sound and music settings and may show the feedback popup. It then
 * either plays the intro or, when backFromGame is set, jumps straight to mode selection. Picking a
 * mode stores the difficulty and brings in the level grid, whose buttons unlock according to a
 * stored per-difficulty count. Picking a level hides the grid and, when that tween finishes, loads
 * the scene for the level's range. canPressBack is cleared at each transition and set again by
 * EnableBack from tween-finish callbacks, so Back is ignored mid-animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using ChartboostSDK;
using GSSAndroidInApp;
using GssAdSdk;

public class MainMenu : MonoBehaviour {

	public GameObject logo;
	
	
	public GameObject SoundBtn;
	public GameObject MusicBtn;
	public GameObject settingsPopup;
	public Texture[] SoundText;
	
	AudioSource btnTap;
	
	public GameObject Indicators;
	
	int lstManNum;
	GameObject MAN;
	public GameObject ManStartPos;
	public GameObject feedbackPopup;
	bool feedbackShow=false;
	string currentScreen="Main";
	public GameObject[] buttons;
	public GameObject Loading;
	public GameObject LevelSelection;
	
	public GameObject modeSelection;
	public GameObject player;
	public GameObject Prisoner;
	
	public GameObject CrosspromoImage;
	
	static bool canShowFeedback;
	public Image BlackImage;
	
	public GameObject BGSound;
	
	bool canPressBack;
	public static bool backFromGame = false;

	// Use this for initialization
	void Start () {
        
		Time.timeScale=1;
		BlackImage.CrossFadeAlpha(0,0.01f,true);
		PlayerPrefs.SetInt("LevelSelected",1);
		// Must be allocated before CheckUnlockedLevels fills its 16 slots.
		LevelButtons = new GameObject[16];
		Time.timeScale=1;
		// Writing the value back stores the default of 1 on first run, so later GetInt("Sound")
		// calls without a default read 1.
		PlayerPrefs.SetInt("Sound",PlayerPrefs.GetInt("Sound",1));
		
		btnTap=GameObject.Find("BtnTap").GetComponent<AudioSource>();
		if(PlayerPrefs.GetInt("Sound",1)==1)
		{
		}


        TenlogixAds.logScreen("Main Menu");

		
		if(GameObject.Find("BGsound"))
		{
			GameObject.Find("BGsound").transform.position=GameObject.Find("Main Camera").transform.position;
		}
		
		//** Music and sound setup

		if(PlayerPrefs.GetInt("Music",1)==1)
		{
			//**BGsound start

			if(GameObject.Find("BGsound"))
			{
                
				if(!GameObject.Find("BGsound").GetComponent<AudioSource>().isPlaying)
                {
					GameObject.Find("BGsound").GetComponent<AudioSource>().Play();
				}
				else
				{
					// When music is already playing, its volume is tweened from 0.2 to 1, and
					// RemoveTweenVol removes the tween component one second later.
					GameObject.Find("BGsound").AddComponent<TweenVolume>();
					GameObject.Find("BGsound").GetComponent<TweenVolume>().from=0.2f;
					GameObject.Find("BGsound").GetComponent<TweenVolume>().to=1;
					GameObject.Find("BGsound").GetComponent<TweenVolume>().duration=1.5f;
					GameObject.Find("BGsound").GetComponent<TweenVolume>().PlayForward();
					StartCoroutine("RemoveTweenVol");
				}
				// SoundText is indexed by the stored Sound value, 0 or 1, so it needs at least two
				// entries.
				SoundBtn.GetComponent<RawImage>().texture=SoundText[PlayerPrefs.GetInt("Sound")];
			}
		}
		else
		{
			SoundBtn.GetComponent<RawImage>().texture=SoundText[PlayerPrefs.GetInt("Sound")];
			
			if(GameObject.Find("BGsound"))
			{
				GameObject.Find("BGsound").GetComponent<AudioSource>().Stop();
			}
		}
		
		
		// canShowFeedback is static, so the counter is reset only on the first menu load of each
		// run. Every load that is not a return from a game adds one, so the popup appears on the
		// second such load (0 then 1, then 2). The menu buttons stay hidden until Rate or Not Now
		// is pressed.
		if(!canShowFeedback)
		{
			canShowFeedback=true;
			PlayerPrefs.SetInt("FeedbackCount",0);
		}
		
		if(!backFromGame)
		{

			PlayerPrefs.SetInt("FeedbackCount",PlayerPrefs.GetInt("FeedbackCount",0)+1);
			if(PlayerPrefs.GetInt("FeedbackCount",0)>=2)
			{
                
				feedbackPopup.GetComponent<TweenScale>().PlayForward();
				feedbackShow=true;
				foreach(GameObject ob in buttons)
				{
					ob.SetActive(false);
				}
			}
		}
		
		//*** Animations
		
		canPressBack=false;
		
		
		// Returning from a game skips the intro: the logo and first three buttons have their
		// tweens disabled, and the mode screen comes in after a second. Clearing the flag makes
		// the next load play normally.
		if(backFromGame)
		{
			backFromGame=false;
			currentScreen="Modes";
			
			logo.GetComponent<TweenPosition>().enabled=false;
			logo.GetComponent<TweenRotation>().enabled=false;
			buttons[0].GetComponent<TweenPosition>().enabled=false;
			buttons[1].GetComponent<TweenPosition>().enabled=false;
			buttons[2].GetComponent<TweenPosition>().enabled=false;
			buttons[2].GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"EnableBack"));
			
			buttons[4].GetComponent<TweenPosition>().PlayForward();
			
			StartCoroutine("EnableModes","mode");
		}
		else
		{
			if(LoadingTimer.iterator!=0)
			{
				BGSound.SetActive(true);
			}
		}
		
		Prisoner.GetComponent<Animator>().SetBool("Yelling",true);
	
        AlternateAdCall.CallInterstitialAd("MainMenu");
		// Polls every 0.4 seconds, starting after 0.1 seconds, until callChartAds finds a cached
		// interstitial.
		InvokeRepeating("callChartAds",0.1f,0.4f);	

	}
    /// <summary>
    /// Shows a cached interstitial and stops the repeating invoke; otherwise it requests one to be
    /// cached for the next poll.
    /// </summary>
    void callChartAds()
    {
        if (Chartboost.hasInterstitial(CBLocation.Default))
        {

            Chartboost.showInterstitial(CBLocation.Default);
            CancelInvoke("callChartAds");
        }
        else
        {
            Chartboost.cacheInterstitial(CBLocation.Default);
        }
    }
	void EnableBack()
	{
		canPressBack=true;
	}
	IEnumerator ToggleIndicators()
	{
		yield return new WaitForSeconds(0.5f);
		Indicators.SetActive(!Indicators.activeSelf);
		StartCoroutine("ToggleIndicators");
		
	}
	
	IEnumerator RemoveTweenVol()
	{
		yield return new WaitForSeconds(1);
		Destroy(GameObject.Find("BGsound").GetComponent<TweenVolume>());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Reverses the intro tweens and switches to Modes. Back is re-enabled by EnableBack, both when
	/// the third button's tween finishes and after the mode buttons arrive.
	/// </summary>
	public void PlayBtnPressed()
	{
		canPressBack=false;
		if(PlayerPrefs.GetInt("Sound")==1)
			btnTap.Play();
		if(GameObject.Find("BGsound"))
		{
			GameObject.Find("BGsound").transform.parent=null;
		}
		
		
		logo.GetComponent<TweenPosition>().PlayReverse();
		logo.GetComponent<TweenRotation>().PlayReverse();
		currentScreen="Modes";

		buttons[0].GetComponent<TweenPosition>().PlayReverse();
		buttons[1].GetComponent<TweenPosition>().PlayReverse();
		buttons[2].GetComponent<TweenPosition>().PlayReverse();
		buttons[2].GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"EnableBack"));
		
		buttons[4].GetComponent<TweenPosition>().PlayForward();
		StartCoroutine("EnableModes","mode");
	}
	
	/// <summary>
	/// Waits one second so the outgoing tweens can finish, then brings in either the mode buttons
	/// ("mode") or the level grid ("level"). Any other argument only clears canPressBack. For
	/// "level", the grid's lock state is refreshed for the difficulty now selected.
	/// </summary>
	IEnumerator EnableModes(string param)
	{
		canPressBack=false;
		yield return new WaitForSeconds(1);
		
		
		if(param=="mode")
		{
			foreach(Transform ob in modeSelection.transform)
			{
				ob.GetComponent<TweenPosition>().PlayForward();
				ob.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"EnableBack"));
			}
		}
		if(param=="level")
		{
			LevelSelection.GetComponent<TweenPosition>().PlayForward();
			LevelSelection.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"EnableBack"));
			
			CheckUnlockedLevels(GeneratePrisoners.currentGameLevel.ToString());
			
		}
		
	}
	
	public void RateBtnPressed()
	{
		
		if(PlayerPrefs.GetInt("Sound")==1)
			btnTap.Play();
		// Dismisses the feedback popup if it is showing, and then opens the store page in every
		// case.
		if(feedbackShow)
		{
			feedbackShow=false;
			feedbackPopup.GetComponent<TweenScale>().PlayReverse();
			foreach(GameObject ob in buttons)
			{
				ob.SetActive(true);
			}
		} 
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.policeairplane.prisonescape");
	}
	
	public void NotNowPressed()
	{
		feedbackShow=false;
		feedbackPopup.GetComponent<TweenScale>().PlayReverse();
			foreach(GameObject ob in buttons)
			{
				ob.SetActive(true);
			}
		
		// With the counter at 0, the popup needs two more menu loads to appear again.
		PlayerPrefs.SetInt("FeedbackCount",0);
		
	}
	
	public void MoreGameBtnPressed()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
			btnTap.Play();

		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
	
	/// <summary>
	/// The tap plays before the toggle, so it sounds when switching sound off but not when
	/// switching it on. When sound is off, the icon is cleared and made transparent rather than
	/// swapped.
	/// </summary>
	public void SoundBtnPressed()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
			btnTap.Play();
		if(PlayerPrefs.GetInt("Sound",1)==1)
		{
			PlayerPrefs.SetInt("Sound",0);
			SoundBtn.GetComponent<RawImage>().texture=null;
			SoundBtn.GetComponent<RawImage>().color=new Color(1,1,1,0);
		}
		else
		{
			PlayerPrefs.SetInt("Sound",1);
			SoundBtn.GetComponent<RawImage>().texture=SoundText[1];
			SoundBtn.GetComponent<RawImage>().color=new Color(1,1,1,1);
		}
	}
	
	public void MusicBtnPressed()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
			btnTap.Play();
		if(PlayerPrefs.GetInt("Music",1)==1)
		{
			PlayerPrefs.SetInt("Music",0);
			MusicBtn.GetComponent<RawImage>().texture=null;
			MusicBtn.GetComponent<RawImage>().color=new Color(1,1,1,0);
			
			if(GameObject.Find("BGsound"))
			{
				GameObject.Find("BGsound").GetComponent<AudioSource>().Stop();
			}
		}
		else
		{
			PlayerPrefs.SetInt("Music",1);
			MusicBtn.GetComponent<RawImage>().texture=SoundText[1];
			MusicBtn.GetComponent<RawImage>().color=new Color(1,1,1,1);
			
			if(GameObject.Find("BGsound"))
			{
				GameObject.Find("BGsound").GetComponent<AudioSource>().Play();
			}
		}
		
	}
	
	/// <summary>
	/// Sets the static difficulty from the sender's name, which is matched against easy, medium or
	/// hard. Any other name leaves the previous difficulty in place but still switches to the level
	/// grid.
	/// </summary>
	public void ModeSelect(GameObject sender)
	{
		canPressBack=false;
		if(PlayerPrefs.GetInt("Sound")==1)
			btnTap.Play();
        AlternateAdCall.CallInterstitialAd("LevelSelection");
		currentScreen="Levelselect";
		print(sender.name);
		switch(sender.name)
		{
			case "easy":
			{
				GeneratePrisoners.currentGameLevel = GeneratePrisoners.GameLevel.Easy;
				PlayerPrefs.SetString("MODE","EASY");
				break;
			}
			case "medium":
			{
				GeneratePrisoners.currentGameLevel = GeneratePrisoners.GameLevel.Medium;
				PlayerPrefs.SetString("MODE","MEDIUM");
				break;
			}
			case "hard":
			{
				GeneratePrisoners.currentGameLevel = GeneratePrisoners.GameLevel.Hard;
				PlayerPrefs.SetString("MODE","HARD");
				break;
			}
		}
		
		
		foreach(Transform ob in modeSelection.transform)
		{
			ob.GetComponent<TweenPosition>().PlayReverse();
			ob.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"EnableBack"));
		}
		
		StartCoroutine("EnableModes","level");
	}
	
	/// <summary>
	/// sender is the level number, 1 to 16, which ChangeLevel later maps to a scene.
	/// </summary>
	public void LevelSelected(int sender)
	{
		if(PlayerPrefs.GetInt("Sound")==1)
			btnTap.Play();
		TenlogixAds.destroyBanners();
		CrosspromoImage.SetActive(false);
		buttons[4].GetComponent<TweenPosition>().PlayReverse();
		PlayerPrefs.SetInt("LevelSelected",sender);
		EnablePlayer();
		
	}
	
	void EnablePlayer()
	{
		LevelSelection.GetComponent<TweenPosition>().PlayReverse();
		// When the grid's reverse tween finishes it calls RemoveTween, which loads the scene.
		LevelSelection.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"RemoveTween"));
	}
	
	public void RemoveTween()
	{
		print("inside");
		
		ChangeLevel();
	}
	
	/// <summary>
	/// Zooms the camera and starts both characters walking after 1.5 seconds. After another 2
	/// seconds it fades to black over 2 seconds, then loads the level 2.5 seconds later.
	/// </summary>
	IEnumerator MovePlayer()
	{
		
		Camera.main.GetComponent<TweenFOV>().PlayForward();
			yield return new WaitForSeconds(1.5f);
			player.GetComponent<NavAgentMove>().enabled=true;
			
			Prisoner.GetComponent<Animator>().SetBool("Yelling",false);
			Prisoner.GetComponent<NavAgentMove>().enabled=true;
			yield return new WaitForSeconds(2);
			BlackImage.CrossFadeAlpha(1,2,true);
			yield return new WaitForSeconds(2.5f);

		ChangeLevel();
	}
	
	/// <summary>
	/// Maps the stored level to a scene: 1-2 to scene 1, 3-5 to 2, 6-8 to 3, 9-12 to 4, 13-15 to 5,
	/// and 16 to 6. For example, level 7 fails every check except 6 to 8 and loads scene 3. A value
	/// of 0 or below loads scene 1, and a value above 16 loads nothing.
	/// </summary>
	void ChangeLevel()
	{
		Loading.SetActive(true);
		
		if(PlayerPrefs.GetInt("LevelSelected")<=2)
			Application.LoadLevel(1);
		if(PlayerPrefs.GetInt("LevelSelected")<=5&&PlayerPrefs.GetInt("LevelSelected")>2)
			Application.LoadLevel(2);
		if(PlayerPrefs.GetInt("LevelSelected")<=8&&PlayerPrefs.GetInt("LevelSelected")>5)
			Application.LoadLevel(3);
		if(PlayerPrefs.GetInt("LevelSelected")<=12&&PlayerPrefs.GetInt("LevelSelected")>8)
			Application.LoadLevel(4);
		if(PlayerPrefs.GetInt("LevelSelected")<=15&&PlayerPrefs.GetInt("LevelSelected")>12)
			Application.LoadLevel(5);
		if(PlayerPrefs.GetInt("LevelSelected")==16)
			Application.LoadLevel(6);
	}
	
	public void settingsBtnPressed()
	{
		// An x scale below 1 is taken to mean the popup is closed; the logo is hidden while the
		// popup is open.
		if(settingsPopup.transform.localScale.x<1)
		{
			logo.SetActive(false);
			settingsPopup.GetComponent<TweenScale>().PlayForward();
		}
		else
		{
				
				settingsPopup.GetComponent<TweenScale>().PlayReverse();
				logo.SetActive(true);
		}
	}
	
	void callAds()
	{
        AlternateAdCall.CallInterstitialAd("MainMenu");
	}
	
	public void BackBtnPressed(GameObject backBtn)
	{
		// Ignored until an EnableBack callback has run since the last transition.
		if(!canPressBack) return;
		
		if(PlayerPrefs.GetInt("Sound")==1)
			btnTap.Play();
		canPressBack=false;
		// From Modes, the logo and first three buttons tween back in and the back button slides
		// out. From Levelselect, the grid leaves and the mode buttons return. On any other screen
		// the press only clears canPressBack.
		if(currentScreen=="Modes")
		{
			AlternateAdCall.CallInterstitialAd("MainMenu");
			currentScreen="Main";
			
			logo.GetComponent<TweenPosition>().PlayForward();
			logo.GetComponent<TweenRotation>().PlayForward();
			foreach(Transform ob in modeSelection.transform)
			{
				ob.GetComponent<TweenPosition>().PlayReverse();
				ob.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"EnableBack"));
			}
			
			for(int i=0;i<3;i++)
			{
				
				buttons[i].GetComponent<TweenPosition>().PlayForward();
			}
			
			buttons[2].GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"EnableBack"));

			backBtn.GetComponent<TweenPosition>().PlayReverse();
		}
		else if(currentScreen=="Levelselect")
		{
			TenlogixAds.destroyBanners();
			currentScreen="Modes";
			
			LevelSelection.GetComponent<TweenPosition>().PlayReverse();
			LevelSelection.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"EnableBack"));
			
			foreach(Transform ob in modeSelection.transform)
			{
				ob.GetComponent<TweenPosition>().PlayForward();
				ob.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"EnableBack"));
			}
		}
		
	}
	
	#region SaveLoad
	
	int UnlockedLevel;
	public GameObject LevelBtnParent;
	GameObject[] LevelButtons;
	/// <summary>
	/// Param is the difficulty enum's name, used as the key that holds how many levels are unlocked
	/// (default 1). Each of the first 16 children of LevelBtnParent becomes interactable, with its
	/// unlock child hidden, when its 1-based index is within that count. For example, a stored 3
	/// opens levels 1 to 3 and locks 4 to 16. The parent needs at least 16 children, each with a
	/// Button and an unlock child.
	/// </summary>
	void CheckUnlockedLevels(string Param)
	{
		UnlockedLevel = PlayerPrefs.GetInt(Param,1);
		
		for(int i = 0; i < 16; i++)
		{
			LevelButtons[i] = LevelBtnParent.transform.GetChild(i).gameObject;

			if(i + 1  <= UnlockedLevel)
			{
				LevelBtnParent.transform.GetChild(i).gameObject.GetComponent<Button>().interactable = true;
				LevelBtnParent.transform.GetChild(i).transform.FindChild("unlock").gameObject.SetActive(false);
			}
			else
			{
				LevelBtnParent.transform.GetChild(i).gameObject.GetComponent<Button>().interactable = false;
				LevelBtnParent.transform.GetChild(i).transform.FindChild("unlock").gameObject.SetActive(true);
			}
		}
	}
	
	#endregion
	
}
