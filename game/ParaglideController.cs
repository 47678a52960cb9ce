/*
 * Moves the paraglider each frame from device tilt and shows its height. Until the
 * ParagliderCollision on the same object reports parachuteOpened, tilt translates and yaws this
 * object directly. After that, fixed speed, rotation and gravity apply, the vertical speed is
 * reset to -20 every frame, the diver's open animation plays and GliderBody banks toward the tilt.
 * Once ParagliderCollision sets landed, the body is levelled and travel stops.
 */
using UnityEngine;

public class ParaglideController : MonoBehaviour
{
    public GameObject gliderBody;
    public float heightVal;
    public UnityEngine.UI.Text heightText;
    public Vector3 dir;
    public float speedFactor;
    public float rotationFactor;
    public Vector3 gravity;
    public Vector3 force;
    public float angle;

    public bool landed;

    public Animator diver;

    // Use this for initialization
    void Start ()
    {
        gliderBody = GameObject.Find("GliderBody");
        landed = false;
        angle = 0;
        dir = Vector3.zero;
    }

    // Update is called once per frame
    void Update ()
    {
        // Feet shown are ten times the height above y 350, so y 362 gives 120 ft. Anything at or
        // below 30 ft displays as 0.
        heightVal = (transform.position.y - 350) * 10;

        if (heightVal > 30)
            heightText.text = "Height: " + heightVal + " ft";
        else
            heightText.text = "Height: " + 0 + " ft";

        if (GetComponent<ParagliderCollision>().parachuteOpened)
        {
            speedFactor = 50;
            rotationFactor = .2f;
            gravity = new Vector3(0, -1, 0);
            rigidbody.velocity = new Vector3(rigidbody.velocity.x, -20, rigidbody.velocity.z);
        }
        
        // Physics.gravity is scene-wide, so this overwrites it every frame with the gravity field.
        Physics.gravity = gravity;
        dir.x =  Input.acceleration.x * speedFactor * Time.deltaTime;
        dir.y = Input.acceleration.y * speedFactor * Time.deltaTime;
        dir.z = (-Input.acceleration.z - 0.5f) * (speedFactor / 2) * Time.deltaTime;

        force = new Vector3(dir.x, 0, dir.z);
        
        //Diver when parachute opens
        if (GetComponent<ParagliderCollision>().parachuteOpened)
        {
            diver.SetBool("OpenParachute", true);

            // Eases angle by 0.1 a frame toward -dir.x * rotationFactor * 10, so the bank builds
            // up instead of jumping; with dir.x 0.5 and rotationFactor 0.2 the target is -1.
            if (angle < -dir.x*rotationFactor * 1000 / 100)
            {
                angle += 0.1f;
            }
            else if (angle > -dir.x*rotationFactor * 1000 / 100)
            {
                angle -= .1f;
            }

           

            if (!landed)
            {
                //check if the degree of rotation is <.5 set it to 0
                if (angle < -.5f || angle > .5f)
                    GameObject.Find("GliderBody").transform.localEulerAngles = new Vector3(dir.z * (rotationFactor/2) * 1000 / 100, 0, angle);
                else
                    GameObject.Find("GliderBody").transform.localEulerAngles = new Vector3(dir.z * (rotationFactor / 2) * 1000 / 100, 0, 0);
                
                transform.Translate(force);
            }
            else
            {
                diver.SetBool("Land", true);
                Vector3 angle = GameObject.Find("GliderBody").transform.localEulerAngles;
                GameObject.Find("GliderBody").transform.localEulerAngles = new Vector3(0, angle.y, 0);
            }
        }
        else
        {
            transform.Translate(new Vector3(dir.x, 0, dir.z));
            transform.Rotate(new Vector3(0, dir.x / 2, 0));
        }
    }
}
