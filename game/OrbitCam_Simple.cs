using UnityEngine;
 
 /*
 THIS SCRIPT IS ATTACHED TO THE CAMERA.
 
 IT WILL ALLOW US TO MOVE THE MOUSE AND ROTATE AROUND
 A TARGET.
 */
 
public class OrbitCam_Simple : MonoBehaviour{
	
	public Transform target;
	public float distance = 10.0f;
	
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	
	public float yMinLimit = -20;
	public float yMaxLimit = 80;
	
    	
    	private float x = 0.0f;
    	private float y = 0.0f;
     
    	// Use this for initialization
   	void Start () {
			
			Vector3 angles = transform.eulerAngles;
			x = angles.y;
			y = angles.x;

	 		// Make the rigid body not change rotation
			if (GetComponent<Rigidbody>())
				GetComponent<Rigidbody>().freezeRotation = true;
	}
	
    	void LateUpdate ()
{
		if(target)
{

			x += Input.GetAxis("Mouse X") * xSpeed * Time.deltaTime;
			y -= Input.GetAxis("Mouse Y") * ySpeed * Time.deltaTime;
			
			y = ClampAngle(y, yMinLimit, yMaxLimit);

			transform.rotation = Quaternion.Euler(y, x, 0);
				// Puts the camera distance units back along the rotated forward axis, so it always
				// faces the target.
				transform.position = Quaternion.Euler(y,x,0)* new Vector3(0.0f, 0.0f, -distance) + target.position;
	
}

	}
	
	static float ClampAngle (float angle, float min, float max) 
	{
		// Wraps by only one turn before clamping: 370 becomes 10, then is clamped into min to max.
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
	
}
