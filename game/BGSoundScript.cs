using UnityEngine;

public class BGSoundScript : MonoBehaviour {

	public static BGSoundScript instance;

	/// <summary>
	/// Keeps a single background music object across scenes; any copy loaded later destroys itself.
	/// </summary>
	void Awake()
	{
		DontDestroyOnLoad(this);
		if (!instance) {
			instance = this;
		} else {
			Destroy (this.gameObject);
		}
	}

	// Use this for initialization
	void Start ()
	{
		
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}
