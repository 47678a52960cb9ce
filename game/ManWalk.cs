/*
 * Keeps a character upright and walking. Each frame that it has an Animator, it freezes all
 * rigidbody rotation (assigning only when the constraints differ) and sets Speed to 1.
 */
using UnityEngine;

public class ManWalk : MonoBehaviour {

	protected Animator animator; 
	
	float speed; 
	
	private Rigidbody body;
	
	// Use this for initialization
	void Start ()
	{
		body = GetComponent<Rigidbody>();
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
		if(animator)
		{
			if(body.constraints!=(RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezeRotationY|RigidbodyConstraints.FreezeRotationZ))
			{
				body.constraints = RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezeRotationY|RigidbodyConstraints.FreezeRotationZ;   
			}

			animator.SetFloat("Speed", 1.0f);       
		}
	
	}
}
