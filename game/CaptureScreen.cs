using UnityEngine;

public class CaptureScreen : MonoBehaviour {

	
	private int num;
	// Use this for initialization
	void Start () {
		num = PlayerPrefs.GetInt("Screenshot",1);
	}
	
	// Update is called once per frame
	void Update () {
	
	if(Input.GetKeyDown(KeyCode.K)){
			// The saved counter keeps numbering across runs; 4 scales the resolution fourfold.
			Application.CaptureScreenshot ("Screenshot" + num++ + ".png",4);
			PlayerPrefs.SetInt("Screenshot",num);
		}
	
	
	}
}
