/*
 * Holds the hit particle prefabs, blood effect and hit sounds that weapons read.
 */
using UnityEngine;

public class AssignPArticleList : MonoBehaviour
{

	public GameObject[] particlesList;
	public AudioClip[] soundList;
	public GameObject bloodParticle;

	public AudioSource HitSound;

	void Start ()
	{
	
	}

	void Update ()
	{
	
	}
}
