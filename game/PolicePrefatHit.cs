/*
 * Makes this object chase whichever non-player struck it, by handing that object to NavAgentMove.
 */
using UnityEngine;

public class PolicePrefatHit : MonoBehaviour
{
	GameObject FollowObject;

	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{

	}

	public void StartHit (GameObject followObj)
	{
		if (followObj.tag != "Player") {
			GetComponent<NavAgentMove> ().FollowObject = followObj;
			GetComponent<NavAgentMove> ().enabled = true;
		}
	}
}
