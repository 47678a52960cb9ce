using UnityEngine;

/// <summary>
/// Flies the C17 on UIControllerPara's controls: gas speeds it up in the chosen gear, the brake slows
/// it down, it turns by the direction buttons (by tilt while steering is off) and pitches by tilt.
/// Counts each checkpoint it passes once, and knows whether it is inside the drop zone.
/// </summary>
public class FlightScript : MonoBehaviour
{
	public UIControllerPara controls;
	public float speed = 40;
	public float maxSpeed = 80;
	public float acceleration = 10;
	public float turnSpeed = 30;
	public float maxPitch = 30;

	public bool inDropZone;
	public int checkpointsReached;
	public int totalCheckpoints;
	float heading;

	void Start ()
	{
		heading = transform.eulerAngles.y;
		totalCheckpoints = GameObject.FindGameObjectsWithTag ("Checkpoint").Length;
	}

	void Update ()
	{
		if (controls.gearNo > 0)
			speed = Mathf.Clamp (speed + controls.isAccelerate * acceleration * Time.deltaTime, -maxSpeed, maxSpeed);
		else if (controls.gearNo < 0)
			speed = Mathf.Lerp (speed, 0, Time.deltaTime);

		float turn = controls.useSteering ? controls.direction : Input.acceleration.x;
		heading += turn * turnSpeed * Time.deltaTime;
		transform.rotation = Quaternion.Euler (-Input.acceleration.y * maxPitch, heading, 0);
		transform.Translate (new Vector3 (0, 0, speed * Time.deltaTime));
	}

	void OnTriggerEnter (Collider other)
	{
		// Disabling the collider stops the same checkpoint from counting twice.
		if (other.gameObject.tag == "Checkpoint") {
			other.enabled = false;
			checkpointsReached++;
		}
		if (other.gameObject.tag == "DropZone")
			inDropZone = true;
	}

	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "DropZone")
			inDropZone = false;
	}
}
