/*
 * Drives the landing gear and ramp doors through animation: Update switches the gear whenever the
 * height crosses 70 units, and the doors play one clip forward or in reverse. With DemoStart set,
 * two coroutines keep starting each other every 5 seconds, alternating landing and take-off.
 */
using UnityEngine;
using System.Collections;

public class C17Controller : MonoBehaviour {
	
	public bool gearDown;
	public Animator LocalAnimator;
	public Animation RampDoors;
	public bool DemoStart;
	public bool openDoors;
	// Use this for initialization
	void Start () {
		// Starting as true means an object placed above 70 raises its gear on the first frame.
		gearDown = true;
		if(openDoors)
			OpenDoors();
		if(DemoStart)
			StartCoroutine(LandingMode());
	}
	
	// Update is called once per frame
	void Update () {
	
		if(gearDown == true)
		{
			if(transform.position.y > 70.0f)
			{
				GearUp();
				gearDown = false;
			}
		
		}
		
		if(gearDown == false)
		{
			if(transform.position.y <= 70.0f)
			{
				GearDown();
				gearDown = true;
			}
		}
	
	}
	
	public void GearUp()
	{
		LocalAnimator.SetBool("GearUp",true);
		LocalAnimator.SetBool("GearDown",false);
	}
	
	public void GearDown()
	{
		LocalAnimator.SetBool("GearDown",true);
		LocalAnimator.SetBool("GearUp",false);
	}
	
	public void CloseDoors()
	{
		RampDoors["RampDoorsOpen"].speed = -1.0f;
		// Reversed playback needs to start at the clip's end, so the doors move from fully open to
		// closed.
		RampDoors["RampDoorsOpen"].time = RampDoors["RampDoorsOpen"].length;
		RampDoors.Play("RampDoorsOpen");
	}
	
	
	public void OpenDoors()
	{
		RampDoors["RampDoorsOpen"].speed = 1.0f;
		RampDoors["RampDoorsOpen"].time = 0.0f;
		RampDoors.Play("RampDoorsOpen");
	
	}
	
	
	IEnumerator TakeOffMode()
	{
	GearUp();
	CloseDoors();
	yield return new WaitForSeconds(5.0f);
	StartCoroutine(LandingMode());
	
	}
	
	IEnumerator LandingMode()
	{
	
	OpenDoors();
	GearDown();
	yield return new WaitForSeconds(5.0f);
	StartCoroutine(TakeOffMode());
	
	
	}
	
	
}
