using UnityEngine;

/// <summary>
/// Moves an agent by mouse click, or when police is set by following FollowObject, and attacks once
/// stopped within stoppingDistance of it.
/// </summary>
public class NavAgentMove : MonoBehaviour
{
	NavMeshAgent agent;//This is for AI
	public GameObject FollowObject;
	public bool police;
	Animator anim;
	AIEnemyHit AIEnemH; //This is for Enemies 

	public GameObject[] Wheels;

	void Start ()
	{
		agent = GetComponent<NavMeshAgent> ();
		anim = GetComponent<Animator> ();
		AIEnemH = GetComponent<AIEnemyHit> (); //Access this component as GetComponent method initializing to AIEnemyHit class
	}

	void Update ()
	{
		if (!police) {
			if (Input.GetMouseButtonDown (0)) {//Primary click or touch
				RaycastHit hit;
				//Following ray cast will show at what surface game object we clicked
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);//This command will fetch the click position and store inside Ray 
				if (Physics.Raycast (ray, out hit)) {
					agent.SetDestination (hit.point);
				}//This will move the motion pointer to the particular click
			}
		}else if (FollowObject) {
			agent.SetDestination (FollowObject.transform.position);
		}

		//For Player Obect, if object is there which is to be followed
		if (FollowObject) {
			// Only attacks once the agent has stopped and is within stoppingDistance; otherwise
			// plays the walk animation.
			if (agent.velocity.magnitude <= 0 && Vector3.Distance (FollowObject.transform.position, gameObject.transform.position) <= agent.stoppingDistance) {
				if (FollowObject) {
					transform.LookAt (FollowObject.transform); //Will look at the enemy when he is closing by
				}
				//When the Gangster has been reached, turn on the Player instead
				if (FollowObject.name == "Gangster") {
					print ("IT IS GANGSTER");
					FollowObject = GameObject.FindWithTag ("Player"); //Follow the object tagged Player from now on
					gameObject.tag = "Prisoner"; //This will convert tag in prisoner
				}
				anim.SetBool ("Walking", false);
				anim.SetFloat ("AxisY", 0f);
				AIEnemH.Attack ();
			} else {
				anim.SetBool ("Walking", true);
				anim.SetFloat ("AxisY", 1f);
			}
		}
	}
}
