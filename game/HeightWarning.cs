/*
 * Each frame, compares the y position of the c17 object with 400, sets lowHeight while it is
 * below, and shows the on sprite in this object's UI Image then, else the off sprite.
 */
using UnityEngine;

public class HeightWarning : MonoBehaviour
{
    public bool lowHeight;
    public GameObject c17;
    public Sprite on;
    public Sprite off;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (c17.transform.position.y < 400)
        {
            lowHeight = true;
            gameObject.GetComponent<UnityEngine.UI.Image>().sprite = on;
        }
        else
        {
            lowHeight = false;
            gameObject.GetComponent<UnityEngine.UI.Image>().sprite = off;
        }
    }
}
