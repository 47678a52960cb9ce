using UnityEngine;

public class LookAt : MonoBehaviour {
    public GameObject[] target;
    public int i=0;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Once i reaches target.Length the camera stops turning and keeps its last facing.
        if (i < target.Length)
            transform.LookAt(target[i].transform.position);
	}
}
