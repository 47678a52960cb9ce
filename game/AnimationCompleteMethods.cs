using UnityEngine;

public class AnimationCompleteMethods : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		
	}

	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Animation event: starts the game, then removes the camera rig that played the crane shot.
	/// </summary>
	void OnCraneCamAnimComplete ()
	{
		GameObject.Find ("GameManager").GetComponent<GameManager> ().StartBtnPressed ();
		Destroy (gameObject);
	}
}
