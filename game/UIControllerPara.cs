/*
 * Holds public handlers for the level's UI and the state they leave for other scripts: steering
 * direction, gear values, camera mode, drop results and whether the parachute is open. Scene 0
 * runs at normal speed, while other scenes start paused until HintOK resumes time. OpenParachute
 * and GliderLerp set the ParagliderCollision flags that ParaglideController and
 * ParagliderCollision act on. Level endings pass through LevelComplete, LevelFailed or Drop's
 * delayed coroutines into ShowLevelSuccess or ShowLevelFail, which hide the gameplay UI and tween
 * in the first three children of a result panel.
 */
using UnityEngine;
using System.Collections;

public class UIControllerPara : MonoBehaviour
{
    public bool paraOpened;
    public bool canOpenPara;

    public float direction;
    public bool isGoingForward;

    public Camera mainCam;
    public LookAt lookAt;
    public float isAccelerate;
    public bool isBraking;

    public bool dropped;
    public bool successfulDrop;

    public GameObject cargo;
    public GameObject personCam;
    public GameObject person;

    public GameObject car;

    public UnityEngine.UI.Text levelFailedText;

    public C17Controller c17Controller;
    public FlightScript flightScript;
    public HeightWarning heightWarning;

    public GameObject paraglider;
    public GameObject gliderBody;
    public GameObject parachute;

    public GameObject UI_GearHandle;
    public GameObject UI_PauseButton;
    public GameObject UI_InGame;
    public GameObject UI_PausePanel;
    public GameObject UI_LevelCompletePanel;
    public GameObject UI_LevelFailedPanel;
    public GameObject UI_Camera;
    public GameObject UI_Dashboard;

    public GameObject MainCam;
    public GameObject soundSlider;

    public float paragliderForceZ;

    private int soundtemp;
    public bool useSteering;
    public int camMode;

    public static float soundValue;
    public float gearNo;
    private float t1;
    private float t2;
    public GameObject GameplayUI, LevelFailPanel, LevelSuccessPanel;
    void Awake()
    {
    }
    void Start ()
    {
        // Other scenes start with time stopped, so Time.deltaTime is 0 and WaitForSeconds waits
        // until HintOK sets timeScale to 1; this includes the 3 seconds of DelaySound.
        if (Application.loadedLevel == 0)
            Time.timeScale = 1;
        else
            Time.timeScale = 0;
        
        canOpenPara = true;
        if (Application.loadedLevel == 3 ||Application.loadedLevel == 6||Application.loadedLevel == 9)
        {
            GameObject.Find("GameplayAmbience").GetComponent<AudioSource>().Play();
        }

        paraOpened = false;
        t1 = 0;
        t2 = 0;

        useSteering = false;

        direction = 0;
        isGoingForward = true;
        dropped = false;
        successfulDrop = false;

        isAccelerate = 0;
        isBraking = false;
        camMode = 0;
        StartCoroutine("DelaySound");
    }

    IEnumerator DelaySound()
    {
        yield return new WaitForSeconds(3);
        // Only the exact slider values 0 and 1 switch the AudioListener; any value in between
        // leaves it as it was.
        if (soundSlider.GetComponent<UnityEngine.UI.Slider>().value == 0)
        {
            MainCam.GetComponent<AudioListener>().enabled = false;
        }
        if (soundSlider.GetComponent<UnityEngine.UI.Slider>().value == 1)
        {
            MainCam.GetComponent<AudioListener>().enabled = true;
        }

    }
	// Update is called once per frame
	void Update () 
    {
        // Only scenes 3, 7 and 9 read the paraglider, which in those scenes must carry both
        // ParaglideController and ParagliderCollision.
        if (Application.loadedLevel == 3||Application.loadedLevel == 7||Application.loadedLevel == 9)
        {
            paragliderForceZ = paraglider.GetComponent<ParaglideController>().force.z;
            canOpenPara = paraglider.GetComponent<ParagliderCollision>().canOpenParachute;
        }
    }

    public void CamChange()
    {
        // Toggles camMode between 0 and 1 and shows the dashboard in mode 1; any other value is
        // left alone.
        if (camMode == 0)
        {
            camMode = 1;
            UI_Dashboard.SetActive(true);
        }
        else if(camMode ==1)
        {
            camMode = 0;
            UI_Dashboard.SetActive(false);
        }
    }

    public void PauseGame()
    {
        GameObject.Find("ButtonClickSound").audio.Play();
        // Pauses only from normal speed; when the game is already paused, only the click plays.
        // The Sound preference read here is written back by ResumeGame, which replaces any change
        // made to it while paused.
        if (Time.timeScale == 1)
        {
            soundtemp = PlayerPrefs.GetInt("Sound", 1);
            Time.timeScale = 0;
            UI_InGame.SetActive(false);
            UI_PausePanel.SetActive(true);
            UI_PauseButton.SetActive(false);
        }
    }

    public void BackToMM()
    {
        GameObject.Find("ButtonClickSound").audio.Play();
        Application.LoadLevel(0);
        // timeScale is global and carries into the loaded scene; the Start of any non-zero scene
        // stops it again.
        Time.timeScale = 1;
    }

    public void RestartRetry()
    {
        GameObject.Find("ButtonClickSound").audio.Play();
        Application.LoadLevel(Application.loadedLevel);
        Time.timeScale = 1;
    }

    public void ResumeGame()
    {
        GameObject.Find("ButtonClickSound").audio.Play();
        Time.timeScale = 1;
        PlayerPrefs.SetInt("Sound", soundtemp);

        UI_InGame.SetActive(true);
        UI_PausePanel.SetActive(false);
        UI_PauseButton.SetActive(true);
    }

    public void LevelComplete()
    {
        // Stops the GameManager timer before the success panel shows; time stops only after the
        // unlock is saved.
        GameObject.Find("GameManager").GetComponent<GameManager>().allowTimer = false;
        UI_InGame.SetActive(false);
        UI_PauseButton.SetActive(false);
        ShowLevelSuccess();
        // Stores the index after the current scene as the unlock progress, unless a higher value is
        // already stored.
        PlayerPrefs.SetInt("LevelsUnlocked",Mathf.Max(PlayerPrefs.GetInt("LevelsUnlocked"),Application.loadedLevel+1));
        Time.timeScale = 0;
    }

    public void LevelFailed()
    {
        Time.timeScale = 0;
        ShowLevelFail();
        UI_InGame.SetActive(false);
        UI_PauseButton.SetActive(false);
    }

    public void LoadNextLevel()
    {
        // Scene 9 counts as the last scene and returns to scene 0; from scene 4 this loads scene
        // 5.
        if (Application.loadedLevel == 9)
        {
            Application.LoadLevel(0);
        }
        else
        {
            Application.LoadLevel(Application.loadedLevel + 1);
        }
    }

    public void HitGasDown()
    {
        gearNo = 1;
        
    }

    public void HitGasUp()
    {
        gearNo = 0;
    }

    public void Gear_Drive()
    {
        isAccelerate = 1;
        // Drive, neutral and reverse set isAccelerate to 1, 0 and -1 and move the gear handle to y
        // 75, -2 and -87 at the same x.
        UI_GearHandle.GetComponent<RectTransform>().localPosition = new Vector3(-38, 75, 0);
    }

    public void Gear_N()
    {
        isAccelerate = 0;
        UI_GearHandle.GetComponent<RectTransform>().localPosition = new Vector3(-38, -2, 0);
    }

    public void Gear_Reverse()
    {
        isAccelerate = -1;
        UI_GearHandle.GetComponent<RectTransform>().localPosition = new Vector3(-38, -87, 0);
    }

    public void isBrake(bool brake)
    {
        // gearNo is 1 while gas is down, -1 while braking and 0 after either is released, so
        // releasing the brake also clears gas.
        if (!brake)
        {
            gearNo = 0;
        }
        else if (brake)
        {
            gearNo = -1;
        }
    }

    public void HintOK()
    {
        // Restarts the time that Start stopped, enables a MonoBehaviour on the object named
        // Camera, and hides LevelObjective.
        Time.timeScale = 1;
        GameObject.Find("Camera").GetComponent<MonoBehaviour>().enabled = true;
        GameObject.Find("ButtonClickSound").audio.Play();
        GameObject.Find("LevelObjective").SetActive(false);
    }

    public void Left()
    {
        direction = -1;
    }

    public void Right()
    {
        direction = 1;
    }

    public void NoDirection()
    {
        direction = 0;
    }

    public void Drop()
    {
        // Drops only while person is above y 25. Success needs flightScript in the drop zone,
        // heightWarning not reporting low height (c17 at or above 400) and every checkpoint
        // reached. Either outcome shows its panel after 5 seconds of game time.
        if (person.transform.position.y > 25)
        {
            c17Controller.OpenDoors();
            person.transform.rotation = Quaternion.LookRotation(Vector3.forward);
            person.SetActive(true);
          
            dropped = true;
            print("flightScript.inDropZone"+flightScript.inDropZone +"heightWarning.lowHeight"+heightWarning.lowHeight+"flightScript.checkpointsReached"+flightScript.checkpointsReached);
            if (flightScript.inDropZone && !heightWarning.lowHeight && flightScript.checkpointsReached == flightScript.totalCheckpoints)
            {
                successfulDrop = true;
                Debug.Log("succesS");

                StartCoroutine("LevelCompleteCoroutine");
            }
            else
            {
                levelFailedText.enabled = true;
                StartCoroutine("LevelFailCoroutine");
                Debug.Log("Failll!");
            }

        }
    }

    IEnumerator DropPerson()
    {
        yield return new WaitForSeconds(2);

        person.AddComponent<Rigidbody>();
        person.rigidbody.freezeRotation = true;
    }

    IEnumerator LevelCompleteCoroutine()
    {
        yield return new WaitForSeconds(5);

        ShowLevelSuccess();
    }

    IEnumerator LevelFailCoroutine()
    {
        yield return new WaitForSeconds(5);

        ShowLevelFail();
    }

    IEnumerator ShowCargo()
    {
        yield return new WaitForSeconds(3);

        cargo.SetActive(true);
        GameObject.Find("GameManager").GetComponent<GameManager>().StartCoroutine("LevelComplete");
    }

    public void ChangeControl()
    {
        useSteering = !useSteering;
    }

    public void OpenParachute()
    {
        // Opens only once, and only while canOpenParachute holds; ParagliderCollision clears that
        // flag after a fall below 500.
        if (!paraglider.GetComponent<ParagliderCollision>().parachuteOpened &&
            paraglider.GetComponent<ParagliderCollision>().canOpenParachute)
        {
            // Setting hasOpenedParachute now keeps the below-500 failure in ParagliderCollision
            // from firing during the 1.5 second wait in GliderLerp. After that wait,
            // parachuteOpened starts the controller's glide.
            paraglider.GetComponent<ParagliderCollision>().hasOpenedParachute = true;
            StartCoroutine("GliderLerp");
            
            parachute.animation.Play();
            gliderBody.animation.Play();
        }
    }
    IEnumerator GliderLerp()
    {
        yield return new WaitForSeconds(1.5f);
        paraglider.GetComponent<ParagliderCollision>().parachuteOpened = true;
        paraOpened = true;
    }
    /// <summary>
    /// LevelComplete calls this directly, and LevelCompleteCoroutine calls it after its delay;
    /// ShowLevelFail does the same for failures.
    /// </summary>
    public void ShowLevelSuccess()
    {
        GameplayUI.SetActive(false);
        LevelSuccesBtnsAnimation();
        StartCoroutine("ShowADSuccess");
    }

    public void ShowLevelFail()
    {
        GameplayUI.SetActive(false);
        LevelFailBtnsAnimation();
        StartCoroutine("ShowADFail");
    }

    private void LevelFailBtnsAnimation()
    {
        // Each result panel needs at least three children with a TweenPosition; PlayForward moves
        // each child toward its tween's end position.
        LevelFailPanel.transform.GetChild(0).GetComponent<TweenPosition>().PlayForward();
        LevelFailPanel.transform.GetChild(1).GetComponent<TweenPosition>().PlayForward();
        LevelFailPanel.transform.GetChild(2).GetComponent<TweenPosition>().PlayForward();
    }

    private void LevelSuccesBtnsAnimation()
    {
        LevelSuccessPanel.transform.GetChild(0).GetComponent<TweenPosition>().PlayForward();
        LevelSuccessPanel.transform.GetChild(1).GetComponent<TweenPosition>().PlayForward();
        LevelSuccessPanel.transform.GetChild(2).GetComponent<TweenPosition>().PlayForward();
    }

    IEnumerator ShowADSuccess()
    {
        yield return new WaitForSeconds(2f);
    }

    IEnumerator ShowADFail()
    {
        yield return new WaitForSeconds(2f);
    }
}
