using UnityEngine;

public class AnimationCamScript : MonoBehaviour
{
	GameManager GM;

	void Start ()
	{
		GM = GameObject.Find ("GameManager").GetComponent<GameManager> (); //Will find game manager in scene
	}

	void Update ()
	{

	}

	/// <summary>
	/// Called from an animation event; tells GameManager the intro animation has finished.
	/// </summary>
	public void OnAnimationComplete ()
	{
		GM.StartAnimationDone ();
	}
}
