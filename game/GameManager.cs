using UnityEngine;
using System.Collections;

/// <summary>
/// The level's manager on the "GameManager" object: ends the intro, counts the level's time while
/// allowTimer holds, and hands level success or failure on to the scene's UIControllerPara.
/// </summary>
public class GameManager : MonoBehaviour
{
	public GameObject introCamera, gameCamera, gameplayUI;
	public UIControllerPara uiController;
	public bool allowTimer = true;
	public float levelTime;

	/// <summary>The level chosen before the lifter selection, 1 when none is stored.</summary>
	public int CurrentLevelNum { get { return PlayerPrefs.GetInt ("LevelSelected", 1); } }

	void Update ()
	{
		if (allowTimer)
			levelTime += Time.deltaTime;
	}

	/// <summary>The intro is over: its camera goes, the gameplay camera and UI come.</summary>
	public void StartAnimationDone ()
	{
		introCamera.SetActive (false);
		gameCamera.SetActive (true);
		gameplayUI.SetActive (true);
	}

	public void StartBtnPressed ()
	{
		StartAnimationDone ();
	}

	IEnumerator LevelComplete ()
	{
		yield return new WaitForSeconds (2);
		uiController.LevelComplete ();
	}

	IEnumerator LevelFailed ()
	{
		yield return new WaitForSeconds (2);
		uiController.LevelFailed ();
	}
}
