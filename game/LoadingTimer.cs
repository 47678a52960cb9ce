using UnityEngine;

public class LoadingTimer : MonoBehaviour {

	/// <summary>How many times the loading screen has shown; MainMenu.ChangeLevel activates it.</summary>
	public static int iterator;

	void Awake () {
		iterator++;
	}
}
