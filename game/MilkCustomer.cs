/*
 * Handles a delivery point with two timed actions driven by OnTriggerStay. A Player inside the
 * trigger fills a tank gauge, and a Vehicle moving slower than 2 units per second delivers a
 * bottle; both add to the same rate timer. A full tank enables the MilkShop collider. Each
 * delivery updates the MilkManager counters, and the last one required starts the GameManager's
 * LevelComplete coroutine.
 */
using UnityEngine;

public class MilkCustomer : MonoBehaviour {

	public bool isReceived;
	public GameObject MilkShop;
	public GameObject MilkDrop_Slider;
	public GameObject TankFill_Slider;
	public float rate;
	
	// Use this for initialization
	void Start () {
		
		MilkShop=GameObject.Find("MilkShop");
	}
	
	void OnTriggerStay(Collider collide)
	{
		if(collide.gameObject.tag=="Vehicle")
		{
			Debug.Log(collide.gameObject.rigidbody.velocity.magnitude);
			if(collide.gameObject.rigidbody.velocity.magnitude<2.0f)
			{
				MilkReceived();
			}
		}	
		
		if(collide.gameObject.tag=="Player")
		{
			MilkTank_Fill();
		}
	}

	public void MilkTank_Fill()
	{
		TankFill_Slider.SetActive(true);
		this.gameObject.GetComponent<ParticleEmitter>().enabled = true;
		rate += Time.deltaTime;
		
		// The gauge is full once rate reaches 10; for example, rate 5 gives 0.5. The collider
		// check makes the completion step run only once.
		TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount = Mathf.Lerp(0f, 1f, rate / 10);
		
		if(TankFill_Slider.GetComponent<UnityEngine.UI.Image>().fillAmount== 1 && this.collider.enabled)
		{
			this.gameObject.GetComponent<ParticleEmitter>().emit = false;
			this.collider.enabled = false;
			
			MilkShop.collider.enabled = true;
		}
	}
	
	public void MilkReceived()
	{
		if(MilkShop.GetComponent<MilkManager>().MilkBottles_Current>0)
		{
			MilkDrop_Slider.SetActive(true);
			rate += Time.deltaTime;
			
			MilkDrop_Slider.GetComponent<UnityEngine.UI.Slider>().maxValue = 4;
			// The slider reaches 4 at rate 3; for example, rate 1.5 gives 2. Nothing happens while
			// MilkManager has no bottles left.
			MilkDrop_Slider.GetComponent<UnityEngine.UI.Slider>().value = Mathf.Lerp(0,4,rate/3);
			
			// Hiding the renderer marks this point as served, so each point counts only once.
			if(MilkDrop_Slider.GetComponent<UnityEngine.UI.Slider>().value== 4 && this.gameObject.renderer.enabled == true)
			{
				MilkShop.GetComponent<MilkManager>().DropPointsLeft++;
				MilkShop.GetComponent<MilkManager>().MilkBottles_Current--;
				
				this.gameObject.renderer.enabled = false;
				this.collider.enabled = false;
				MilkDrop_Slider.SetActive(false);
				if(MilkShop.GetComponent<MilkManager>().DropPointsLeft == MilkShop.GetComponent<MilkManager>().MilkBottles_Required)
				{
					GameObject.Find("GameManager").GetComponent<GameManager>().StartCoroutine("LevelComplete");
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
