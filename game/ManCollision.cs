/*
 * Makes a character react to touching a Player-tagged object, but only once canCollide is set. In
 * levels 1 to 3 it plays an enter-car animation and starts the car2 animator under the other
 * object's parent; in any other level it is destroyed.
 */
using UnityEngine;

public class ManCollision : MonoBehaviour {

	GameManager GM;
	public bool canCollide;
	
	// Use this for initialization
	void Start () {
	
		GM=GameObject.Find("GameManager").GetComponent<GameManager>();
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision ColObj)
	{
		print(ColObj.gameObject.tag);
		if(canCollide)
		{
			if(ColObj.gameObject.tag=="Player")
			{
				if(GM.CurrentLevelNum==1||GM.CurrentLevelNum==2||GM.CurrentLevelNum==3)
				{
				this.gameObject.GetComponent<Animator>().SetFloat("Speed",0);
				this.gameObject.GetComponent<Animator>().SetBool("EnterCar",true);
				// Turning off gravity and the capsule collider keeps the animated character from
				// falling or colliding again.
				this.rigidbody.useGravity=false;
				this.GetComponent<CapsuleCollider>().enabled=false;
				ColObj.transform.parent.transform.FindChild("car2").GetComponent<Animator>().enabled=true;
				ColObj.transform.parent.transform.FindChild("car2").GetComponent<Animator>().Play(0);
				}
				else
				{
					Destroy(this.gameObject);
					
				}
			}
		}
	}
	void OnTriggerEnter(Collider col)
	{
	}
}
