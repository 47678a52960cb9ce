/*
 * Drives a three-item vehicle picker. The left and right buttons step currentLifterNum between 1
 * and 3 and start the panel's slide animation. They also show the lock image and the unlock-all
 * button when the stored unlock flag for that index is 0. canPress blocks further steps until
 * RemoveTween is called. Selecting an item saves the choice and loads a scene, and a completed
 * purchase sets all three unlock flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GSSAndroidInApp;
using GssAdSdk;

public class LifterSelection : MonoBehaviour,IinAppPurchaseEvents {

	public GameObject lifterPanel;
	public GameObject rightBtn, leftBtn;
	AudioSource btnTap;
	public GameObject lockImage;
	public GameObject unlockAll;
	public GameObject loadingimage;
	public GameObject[] indicators;
	int currentLifterNum = 1;
	public bool canPress = true;
	
	// Use this for initialization
	void Start () {
        TenlogixAds.logScreen("Bus Selection");
        TenlogixAds.destroyBanners();
        btnTap=GameObject.Find("BtnTap").GetComponent<AudioSource>();
		
		// Items 1 and 2 are marked unlocked on every start, so only item 3 can show as locked.
		PlayerPrefs.SetInt("Lifter1Unlock",1);
		PlayerPrefs.SetInt("Lifter2Unlock",1);
		
		if(GameObject.Find("BGsound"))
		{
			GameObject.Find("BGsound").transform.position=GameObject.Find("Main Camera").transform.position;
		}
	}
	
	/// <summary>
	/// Toggles every indicator each half second and then restarts itself, so once started it keeps
	/// running until the component's coroutines stop or the object is destroyed.
	/// </summary>
	IEnumerator Blink()
	{
		yield return new WaitForSeconds(0.5f);
		foreach(GameObject I in indicators)
		{
			I.gameObject.SetActive(!I.gameObject.activeSelf);
		}
		StartCoroutine("Blink");
	}
	
	
	// Update is called once per frame
	void Update () {
	}
	
	
	public void RightBtnPressed()
	{
		
		
		if(PlayerPrefs.GetInt("Sound")==1)
			btnTap.Play();
			
		if(canPress)
		{
			canPress=false;
			leftBtn.SetActive(true);
			
			
			lifterPanel.GetComponent<Animator>().SetBool("Right",true);
			// Hiding the right button at 3 and the left button at 1 keeps the index within 1 to 3.
			// For example, a right press from 2 gives 3 and checks the key Lifter3Unlock.
			currentLifterNum++;
			
			if(PlayerPrefs.GetInt("Lifter"+currentLifterNum+"Unlock",0)==0)
			{
				lockImage.SetActive(true);
				unlockAll.SetActive(true);
				
			}
			else
			{
				lockImage.SetActive(false);
				unlockAll.SetActive(false);
			}
			
			if(currentLifterNum==3)
			{
				rightBtn.SetActive(false);
			}
		}
		
	}
	
	public void LeftButtonPressed()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
			btnTap.Play();
			
		if(canPress)
		{
			canPress=false;
			
			rightBtn.SetActive(true);
			lifterPanel.GetComponent<Animator>().SetBool("Left",true);
			currentLifterNum--;
			
			if(PlayerPrefs.GetInt("Lifter"+currentLifterNum+"Unlock",0)==0)
			{
				lockImage.SetActive(true);
				unlockAll.SetActive(true);
				
			}
			else
			{
				lockImage.SetActive(false);
				unlockAll.SetActive(false);
			}
			
			if(currentLifterNum==1)
			{
				leftBtn.SetActive(false);
			}
		}
	}
	
	public void SelectBtnPressed()
	{
		
		if(PlayerPrefs.GetInt("Sound")==1)
			btnTap.Play();
		print(currentLifterNum);
		// Only an unlocked item is saved as CurrentLifter. A stored LevelSelected of 7 loads scene
		// 4, and any other value loads scene 3.
		if(PlayerPrefs.GetInt("Lifter"+currentLifterNum+"Unlock",0)==1)
		{

			PlayerPrefs.SetInt("CurrentLifter",currentLifterNum);
			loadingimage.SetActive(true);
			if(PlayerPrefs.GetInt("LevelSelected",1)==7)
				Application.LoadLevel(4);
			else
				Application.LoadLevel(3);
		}
	}
	
	public void RemoveTween()
	{
		// Re-arms both arrow buttons, which ignore presses from the moment a slide starts.
		canPress=true;
		Destroy(lifterPanel.GetComponent<TweenRotation>());
		
	}
	
	public void UnlockAllBtnPressed()
	{
		
        AndroidInAppPurchases.PurchaseItem("com.example.offroad.tourist.busdriver.unlockall", this);
	
	}
	
	
	public void PurchaseSuccessful(string id)
	{
		//** Called after completion of purchase process.
		print("PPPPPPPS SSS S S S " );
		
		PlayerPrefs.SetInt("Lifter1Unlock",1);
		PlayerPrefs.SetInt("Lifter2Unlock",1);
		PlayerPrefs.SetInt("Lifter3Unlock",1);
			
			lockImage.SetActive(false);
				unlockAll.SetActive(false);
        
	}
}
