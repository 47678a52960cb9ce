using UnityEngine;

/// <summary>The arena's UI: the weapon button, the hint, the gameplay UI, the radar camera and the end panels.</summary>
public class UIManager : MonoBehaviour
{
	public GameObject weaponBtn, hint, GameplayUI, RadarCam, LevelSuccessPanel, LevelFailPanel;

	public void ShowLevelSuccess ()
	{
		GameplayUI.SetActive (false);
		LevelSuccessPanel.SetActive (true);
	}

	public void ShowLevelFail ()
	{
		GameplayUI.SetActive (false);
		LevelFailPanel.SetActive (true);
	}
}
