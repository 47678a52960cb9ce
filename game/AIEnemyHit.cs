using UnityEngine;
using System.Collections;

/// <summary>
/// An enemy's swing: "Attack1" on for swingTime, at most once per attackCoolDown seconds, and only
/// while enabled (death and the level's end disable it).
/// </summary>
public class AIEnemyHit : MonoBehaviour
{
	public float attackCoolDown = 2f;
	public float swingTime = 0.5f;
	float nextAttack;

	public void Attack ()
	{
		if (!enabled || Time.time < nextAttack)
			return;
		nextAttack = Time.time + attackCoolDown;
		StartCoroutine (Swing ());
	}

	IEnumerator Swing ()
	{
		GetComponent<Animator> ().SetBool ("Attack1", true);
		yield return new WaitForSeconds (swingTime);
		GetComponent<Animator> ().SetBool ("Attack1", false);
	}
}
