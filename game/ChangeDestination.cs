/*
 * Sends a NavAgentMove around numbered sibling triggers: Start targets "1", and when Prisoner123
 * enters trigger N the target becomes N+1, wrapping after "5".
 */
using UnityEngine;

public class ChangeDestination : MonoBehaviour {
	public GameObject PrisonerWalking;
	// Use this for initialization
	void Start () {
		GameObject nextCol= gameObject.transform.parent.FindChild("1").gameObject;
		PrisonerWalking.GetComponent<NavAgentMove>().FollowObject=nextCol;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider col) {
		print("name!!"+ col.transform.root.name);
		if( col.transform.root.name == "Prisoner123")
			{
			GameObject nextCol;
			if(gameObject.name =="5")
				{
				nextCol= gameObject.transform.parent.FindChild("1").gameObject;
				}else{

				// Other trigger names must parse as integers; for example "3" targets sibling "4".
				nextCol= gameObject.transform.parent.FindChild((int.Parse(gameObject.name) + 1).ToString()).gameObject;
				}
			PrisonerWalking.GetComponent<NavAgentMove>().FollowObject=nextCol;
			print("adasd jname" + nextCol.name);
			 }}
}
