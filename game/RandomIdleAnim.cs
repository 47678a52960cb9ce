/*
 * While NavAgentMove is disabled, switches to a random idle animation every ten seconds or so;
 * once it is enabled, clears all four idle flags and disables itself.
 */
using UnityEngine;

public class RandomIdleAnim : MonoBehaviour
{
	int lastIndex = 1;
	/// <summary>
	/// Starting at 5 makes the first switch come after about five seconds.
	/// </summary>
	float currentTime = 5f;

	// Use this for initialization
	void Start ()
	{
		
	}

	// Update is called once per frame
	void FixedUpdate ()
	{
		if (!gameObject.GetComponent<NavAgentMove> ().enabled) {
			if (currentTime <= 10f) {
				currentTime += Time.fixedDeltaTime;
			} else {
				currentTime = 0;
				gameObject.GetComponent<Animator> ().SetBool ("RandomIdle" + lastIndex, false);
				// Random.Range with ints excludes the upper bound, giving 1 to 4, one for each
				// RandomIdle flag.
				lastIndex = Random.Range (1, 5);
				gameObject.GetComponent<Animator> ().SetBool ("RandomIdle" + lastIndex, true);
			}
		} else {
			gameObject.GetComponent<Animator> ().SetBool ("RandomIdle1", false);
			gameObject.GetComponent<Animator> ().SetBool ("RandomIdle2", false);
			gameObject.GetComponent<Animator> ().SetBool ("RandomIdle3", false);
			gameObject.GetComponent<Animator> ().SetBool ("RandomIdle4", false);
			enabled = false;
		}
	}
}
