/*
 * Tracks the paraglider's flight state and decides how a level ends. Start picks the checkpoint
 * group for the saved difficulty; trigger entries count checkpoints, and touching a LandZone
 * completes the level only when all of them were counted. Other collisions, tipping past the
 * allowed tilt once the parachute is open, dropping below 500 without opening it, or sinking below
 * -10 each start GameManager's LevelFailed coroutine, some with a message in levelFailedText. The
 * public flags are shared: UIControllerPara sets hasOpenedParachute and parachuteOpened, and this
 * class sets landed on ParaglideController.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ParagliderCollision : MonoBehaviour
{
    public AudioClip fallAudio;

    public bool hasOpenedParachute;

    public bool canOpenParachute;
    public bool parachuteOpened;
    public bool blasted;

    public GameObject Game_Manager;

    private float t;
    private GameObject gliderBody;

    private AudioSource audioSource;
    public AudioClip splashSound;
    public GameObject Splash;
    private bool drowned=false;

    public GameObject mainCam;
    public UnityEngine.UI.Text levelFailedText;

    public GameObject[] checkpoints;
    public int checkpointsVisited;

    public Animator diver;

    // Use this for initialization
    void Start()
    {
        hasOpenedParachute = false;
        canOpenParachute = true;
        checkpointsVisited = 0;
        parachuteOpened = false;
        t = 0;
        gliderBody = GameObject.Find("GliderBody");
        blasted = false;

        audioSource = GetComponent<AudioSource>();

        SetCheckPoints();
    }

    /// <summary>
    /// Reads MODE from PlayerPrefs, deactivates the other two mode groups and fills checkpoints
    /// with the chosen group's children in sibling order. GameObject.Find returns only active
    /// objects, so the chosen group must be active in the scene. An unknown or missing MODE leaves
    /// checkpoints and all groups untouched.
    /// </summary>
    void SetCheckPoints()
    {
        switch (PlayerPrefs.GetString("MODE"))
        {
            case "EASY":
                GameObject.Find("MediumMode").SetActive(false);
                GameObject.Find("HardMode").SetActive(false);
                checkpoints = new GameObject[GameObject.Find("EasyMode").transform.childCount];

                for (int i = 0; i < checkpoints.Length; i++)
                {
                    checkpoints[i] = GameObject.Find("EasyMode").transform.GetChild(i).gameObject;
                }

                break;
            case "MEDIUM":
                GameObject.Find("EasyMode").SetActive(false);
                GameObject.Find("HardMode").SetActive(false);
                checkpoints = new GameObject[GameObject.Find("MediumMode").transform.childCount];
                for (int i = 0; i < checkpoints.Length; i++)
                {
                    checkpoints[i] = GameObject.Find("MediumMode").transform.GetChild(i).gameObject;
                }

                break;
            case "HARD":
                GameObject.Find("MediumMode").SetActive(false);
                GameObject.Find("EasyMode").SetActive(false);
                checkpoints = new GameObject[GameObject.Find("HardMode").transform.childCount];

                for (int i = 0; i < checkpoints.Length; i++)
                {
                    checkpoints[i] = GameObject.Find("HardMode").transform.GetChild(i).gameObject;
                }

                break;
            default:
                break;
        }
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "LandZone")
        {
            diver.SetBool("Land",true);
            GetComponent<ParaglideController>().landed = true;
            // Success requires the count to equal the group's size; for example, 2 of 3
            // checkpoints visited still fails here.
            if (checkpointsVisited == checkpoints.Length)
            {
                // Zeroes pitch and roll and keeps only the heading, so the glider rests upright on
                // the ground.
                transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                GetComponent<ParaglideController>().speedFactor = 10;
                Game_Manager.GetComponent<GameManager>().StartCoroutine("LevelComplete");
                
            }
            else
            {
                transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                levelFailedText.text = "You must visit all the checkpoints.";
                levelFailedText.enabled = true;
                GetComponent<ParaglideController>().speedFactor = 10;
                // Making the body kinematic stops physics from moving it further while the failure
                // runs.
                rigidbody.isKinematic = true;

                Game_Manager.GetComponent<GameManager>().StartCoroutine("LevelFailed");
            }
        }
        else if (col.gameObject.name !="GliderBody")
        {
            // Any collision other than with a LandZone or an object named GliderBody fails the
            // level. canOpenParachute is false only after the below-500 fall in Update, so that
            // case blames opening too late rather than hitting something.
            if (!canOpenParachute)
            {
                diver.SetBool("Land",true);
                levelFailedText.text = "Open parachute at a greater height.";
            }
            else
            {
                levelFailedText.text = "Try not to hit other objects.";
            }
            levelFailedText.enabled = true;
            Debug.Log(col.gameObject.name);
            
           GetComponent<ParaglideController>().speedFactor = 0;
           Game_Manager.GetComponent<GameManager>().StartCoroutine("LevelFailed");
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Checkpoint")
        {
            // Turning off the checkpoint's BoxCollider keeps repeat passes through it from
            // counting again, so checkpointsVisited counts distinct checkpoints.
            col.GetComponent<BoxCollider>().enabled=false;
            checkpointsVisited++;
            print("CHKPoint" + checkpointsVisited);
            GameObject.Find("CheckpointSound").audio.Play();
        }
    }

    void Update()
    {
        

      

        // A failure already shown ends the tilt check, so LevelFailed starts only once.
        if (parachuteOpened && !levelFailedText.enabled)
        {
           
            //No flipping over
            if (gliderBody.transform.localEulerAngles.x > 50 && gliderBody.transform.localEulerAngles.x < 180)
            {
                // localEulerAngles come back in the range 0 to 360, so x from 50 to 180 is pitch
                // past 50 degrees one way, and the next test, 180 to 320, is pitch past 40 degrees
                // the other way (320 reads as -40).
                Debug.Log(gliderBody.transform.localEulerAngles);
                gliderBody.transform.Translate(0, 1, 0);

                levelFailedText.text = "Try to keep it straight.";
                levelFailedText.enabled = true;

                Game_Manager.GetComponent<GameManager>().StartCoroutine("LevelFailed");
            }
            else if (gliderBody.transform.localEulerAngles.x < 320 && gliderBody.transform.localEulerAngles.x > 180)
            {
                Debug.Log(gliderBody.transform.localEulerAngles);
                gliderBody.transform.Translate(0, 1, 0);

                levelFailedText.text = "Try to keep it straight.";
                levelFailedText.enabled = true;

                Game_Manager.GetComponent<GameManager>().StartCoroutine("LevelFailed");
            }
            else if (gliderBody.transform.localEulerAngles.z > 90 && gliderBody.transform.localEulerAngles.z < 180)
            {
                // Roll z between 90 and 270, split around 180, means the body is tipped past 90
                // degrees to either side.
                Debug.Log(gliderBody.transform.localEulerAngles);
                gliderBody.transform.Translate(0, 1, 0);

                levelFailedText.text = "Try to keep it straight.";
                levelFailedText.enabled = true;
                Game_Manager.GetComponent<GameManager>().StartCoroutine("LevelFailed");
            }
            else if (gliderBody.transform.localEulerAngles.z < 270 && gliderBody.transform.localEulerAngles.z > 180)
            {
                Debug.Log(gliderBody.transform.localEulerAngles);
                gliderBody.transform.Translate(0, 1, 0);

                levelFailedText.text = "Try to keep it straight.";
                levelFailedText.enabled = true;

                Game_Manager.GetComponent<GameManager>().StartCoroutine("LevelFailed");
            }
        }

        else if (transform.position.y < 500 && !hasOpenedParachute)
        {
            // This branch is reached when the parachute is not open or a failure is already shown.
            // Falling below 500 before OpenParachute has set hasOpenedParachute starts the
            // free-fall failure. Setting that flag here makes the failure run once, and clearing
            // canOpenParachute blocks a later opening and changes the crash message.
            diver.SetBool("Fall",true);
            hasOpenedParachute = true;
            canOpenParachute = false;
            audio.clip = fallAudio;
            audio.Play();
            gliderBody.transform.Translate(new Vector3(0, -20, 20));
            // Hides the first object tagged LandZone, so a fall cannot reach the landing path in
            // OnCollisionEnter.
            GameObject.FindGameObjectWithTag("LandZone").SetActive(false);

            StartCoroutine("LevelFailCoroutine");
        }

        

        // Below -10 counts as under water. The sound plays and LevelFailed starts once, through the
        // drowned flag.
        if (transform.position.y < -10f)
        {
            // Splash is activated again on every frame below -10; only the sound and the failure
            // are guarded.
            Splash.SetActive(true);
            if (!drowned)
            {
                audioSource.loop = false;
                audioSource.clip = splashSound;
                audioSource.Play();
                drowned = true;
                Game_Manager.GetComponent<GameManager>().StartCoroutine("LevelFailed");
            }
        }

    }

    /// <summary>
    /// Waits 1.5 seconds of scaled game time after the fall starts, then starts GameManager's
    /// LevelFailed coroutine.
    /// </summary>
    IEnumerator LevelFailCoroutine()
    {
        yield return new WaitForSeconds(1.5f);

        Game_Manager.GetComponent<GameManager>().StartCoroutine("LevelFailed");
    }
}
