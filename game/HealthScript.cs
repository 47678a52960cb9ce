/*
 * Tracks a character's health, shows it on a scaled bar for prisoners or a slider for the player,
 * and runs the death and level-end sequence. Start finds the GeneratePrisoners object, sets
 * MaxHealth and hits-to-die by difficulty and level number, then fills health. Other scripts call
 * DecreaseHealth on each hit; it shrinks the bar or slider and, once that is already empty, starts
 * PrisonerDeath. The static prisonerDeathCount, shared by all instances, decides when the last
 * prisoner has fallen; the player's death ends the level as failed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HealthScript : MonoBehaviour
{
	public float MaxHealth = 100f;
	public float currentHealth = 100f;
	/// <summary>
	/// Counts deaths across all non-player instances; as a static it outlives a scene, so
	/// callGameComplete and callGameOver reset it to 0.
	/// </summary>
	public static int prisonerDeathCount = 0;

	Animator anim;

	/// <summary>
	/// Health bar whose local Y scale shrinks with damage; its parent is destroyed 3 seconds after
	/// death.
	/// </summary>
	public GameObject Bar;
	GeneratePrisoners GPrisoner;
	/// <summary>
	/// The bar's starting Y scale, used as the full-health length when converting damage into
	/// scale.
	/// </summary>
	float maxBarScale;

	/// <summary>
	/// Set as soon as death begins, so later hits and the checks in WeaponHit do not start a second
	/// death.
	/// </summary>
	public bool isDead;

	public int noOfHitstoDie;
	/// <summary>
	/// Makes EnableAttacking start at most once per character.
	/// </summary>
	bool isHit;

	/// <summary>
	/// The player's health display, set to currentHealth / MaxHealth, so it runs from 1 down to 0.
	/// </summary>
	public Slider PlayerSlider;

	void Start ()
	{
		// Must come before SetValueToDecreaseWRTLevels, which reads levelNumber from this object.
		GPrisoner = GameObject.Find ("generatePrisons").GetComponent<GeneratePrisoners> ();
		print (GPrisoner.prisonersCount);

		anim = GetComponent<Animator> (); //assigning animation

		SetValueToDecreaseWRTLevels();

		// MaxHealth is only final after the level table, so health is filled here, replacing the
		// inspector value.
		currentHealth = MaxHealth;
		// Captured before any damage so later hits scale against the full bar.
		maxBarScale = Bar.transform.localScale.y;
		if (this.gameObject.tag != "Player") {//Only characters other than the Player use the bar
			SetScaleOfBar ();
		}
	}

	void Update ()
	{

	}

	/// <summary>
	/// Picks MaxHealth and noOfHitstoDie from difficulty and GPrisoner.levelNumber; Medium level 7,
	/// for example, gives 120 health. A level number outside 1 to 15 matches no case and keeps the
	/// inspector values.
	/// </summary>
	void SetValueToDecreaseWRTLevels ()
	{
		// The player's values do not depend on difficulty or level.
		if (this.gameObject.tag == "Player") {
			MaxHealth = 100f;
			noOfHitstoDie = 30; 
		} else if (GeneratePrisoners.currentGameLevel == GeneratePrisoners.GameLevel.Easy) {
			switch (GPrisoner.levelNumber) {
			case 1:
				noOfHitstoDie = 1;
				MaxHealth = 50f;
				break;
			case 2:
				noOfHitstoDie = 2;
				MaxHealth = 50f;
				break;
			case 3:
				noOfHitstoDie = 3;
				MaxHealth = 70f;
				break;
			case 4:
				noOfHitstoDie = 3;
				MaxHealth = 90f;
				break;
			case 5:
				noOfHitstoDie = 3;
				MaxHealth = 100f;
				break;
			case 6:
				noOfHitstoDie = 3;
				MaxHealth = 100f;
				break;
			case 7:
				noOfHitstoDie = 3;
				MaxHealth = 130f;
				break;
			case 8:
				noOfHitstoDie = 3;
				MaxHealth = 130f;
				break;
			case 9:
				noOfHitstoDie = 1;
				MaxHealth = 130f;
				break;
			case 10:
				noOfHitstoDie = 2;
				MaxHealth = 140f;
				break;
			case 11:
				noOfHitstoDie = 3;
				MaxHealth = 145f;
				break;
			case 12:
				noOfHitstoDie = 3;
				MaxHealth = 150f;
				break;
			case 13:
				noOfHitstoDie = 3;
				MaxHealth = 150f;
				break;
			case 14:
				noOfHitstoDie = 3;
				MaxHealth = 160f;
				break;
			case 15:
				noOfHitstoDie = 3;
				MaxHealth = 160f;
				break;
			}
		} else if(GeneratePrisoners.currentGameLevel == GeneratePrisoners.GameLevel.Medium) {
			switch (GPrisoner.levelNumber) {
			case 1:
				noOfHitstoDie = 1;
				MaxHealth = 70f;
				break;
			case 2:
				noOfHitstoDie = 2;
				MaxHealth = 70f;
				break;
			case 3:
				noOfHitstoDie = 3;
				MaxHealth = 80f;
				break;
			case 4:
				noOfHitstoDie = 3;
				MaxHealth = 80f;
				break;
			case 5:
				noOfHitstoDie = 3;
				MaxHealth = 90f;
				break;
			case 6:
				noOfHitstoDie = 3;
				MaxHealth = 100f;
				break;
			case 7:
				noOfHitstoDie = 3;
				MaxHealth = 120f;
				break;
			case 8:
				noOfHitstoDie = 3;
				MaxHealth = 120f;
				break;
			case 9:
				noOfHitstoDie = 1;
				MaxHealth = 120f;
				break;
			case 10:
				noOfHitstoDie = 2;
				MaxHealth = 130f;
				break;
			case 11:
				noOfHitstoDie = 3;
				MaxHealth = 140f;
				break;
			case 12:
				noOfHitstoDie = 3;
				MaxHealth = 150f;
				break;
			case 13:
				noOfHitstoDie = 3;
				MaxHealth = 150f;
				break;
			case 14:
				noOfHitstoDie = 3;
				MaxHealth = 150f;
				break;
			case 15:
				noOfHitstoDie = 3;
				MaxHealth = 160f;
				break;
			default:
				break;
			}
		} else if(GeneratePrisoners.currentGameLevel == GeneratePrisoners.GameLevel.Hard) {
			switch (GPrisoner.levelNumber) {
			case 1:
				noOfHitstoDie = 1;
				MaxHealth = 100f;
				break;
			case 2:
				noOfHitstoDie = 2;
				MaxHealth = 100f;
				break;
			case 3:
				noOfHitstoDie = 3;
				MaxHealth = 110f;
				break;
			case 4:
				noOfHitstoDie = 3;
				MaxHealth = 110f;
				break;
			case 5:
				noOfHitstoDie = 3;
				MaxHealth = 120f;
				break;
			case 6:
				noOfHitstoDie = 3;
				MaxHealth = 130f;
				break;
			case 7:
				noOfHitstoDie = 3;
				MaxHealth = 130f;
				break;
			case 8:
				noOfHitstoDie = 3;
				MaxHealth = 130f;
				break;
			case 9:
				noOfHitstoDie = 1;
				MaxHealth = 130f;
				break;
			case 10:
				noOfHitstoDie = 2;
				MaxHealth = 140f;
				break;
			case 11:
				noOfHitstoDie = 3;
				MaxHealth = 150f;
				break;
			case 12:
				noOfHitstoDie = 3;
				MaxHealth = 150f;
				break;
			case 13:
				noOfHitstoDie = 3;
				MaxHealth = 160f;
				break;
			case 14:
				noOfHitstoDie = 3;
				MaxHealth = 170f;
				break;
			case 15:
				noOfHitstoDie = 3;
				MaxHealth = 180f;
				break;
			default:
				break;
			}
		}
	}

	void OnCollisionEnter (Collision col)
	{
	}

	/// <summary>
	/// Death starts only on a hit that arrives while the bar or slider is already empty; the hit
	/// that empties it only moves the display to zero.
	/// </summary>
	public void DecreaseHealth (float value)
	{
		currentHealth -= value;

		PlayHitAnimation ();

		if (this.gameObject.tag == "Prisoner") {
			if (Bar.transform.localScale.y <= 0) { //Bar and health decreasing
				if (this.gameObject.tag == "Player") {
					if (GPrisoner.CanDie) {
						if (!isDead) {
							StartCoroutine (PrisonerDeath ());
						}
					}
				} else {
					if (!isDead) {
						StartCoroutine (PrisonerDeath ());
					}
				}
			} else {
				// Damage as a share of the full bar: 30 damage with MaxHealth 150 and a full scale
				// of 1 removes 0.2.
				decValue = value / MaxHealth * maxBarScale;
				// Stops the scale at exactly 0 instead of going negative, which the empty check
				// above relies on.
				if (Bar.transform.localScale.y - decValue < 0) {
					decValue = Bar.transform.localScale.y;
				}
				Bar.transform.localScale = new Vector3 (Bar.transform.localScale.x, Bar.transform.localScale.y - decValue, Bar.transform.localScale.z);
			}
		} else if (this.gameObject.tag == "Player") {
			// An empty slider starts death only while GPrisoner.CanDie is true.
			if (PlayerSlider.value <= 0) {
				if (this.gameObject.tag == "Player") {
					if (GPrisoner.CanDie) {
						if (!isDead) {
							StartCoroutine (PrisonerDeath ());
						}
					}
				} else {
					if (!isDead) {
						StartCoroutine (PrisonerDeath ());
					}
				}
			} else {
				// Example: MaxHealth 100 after hits totalling 40 sets the slider to 0.6.
				PlayerSlider.value = currentHealth / MaxHealth;
			}
		}

		// From level 3 on, the first hit this character takes enables every prisoner's
		// NavAgentMove 2 seconds later.
		if (GPrisoner.levelNumber >= 3 && !isHit) {
			isHit = true;
			StartCoroutine (EnableAttacking ());
		}
	}

	private float decValue;

	/// <summary>
	/// Example: a bar scale of 1 and 3 hits to die gives about 0.333 per hit.
	/// </summary>
	void SetScaleOfBar ()//it divides  into different pieces of parts like if counter has to increase 2 then number will be divivided by 2
	{
		decValue = Bar.transform.localScale.y / noOfHitstoDie;
	}

	/// <summary>
	/// DisableHitAnimation clears GettingHit again 0.7 seconds later.
	/// </summary>
	public void PlayHitAnimation ()
	{
		anim.SetBool ("GettingHit", true); //playing anim to hit 
		StartCoroutine ("DisableHitAnimation");
	}

	/// <summary>
	/// Flags and animates the death, starts the end view at once if this death ends the level,
	/// waits, then counts the prisoner and reports success or failure.
	/// </summary>
	IEnumerator PrisonerDeath ()
	{
		isDead = true;
		anim.SetBool ("PersonDead", true);//if person is dead then play its animation 
		// The end view slows time to 0.3, hides the gameplay UI and radar, calls Attack1Up and
		// AttackWeaponUp on HeroUIController, and swaps the main camera for the player's EndCam.
		if (this.gameObject.tag == "Player") {
			print ("TIME SCALE CHANGED");
			Time.timeScale = 0.3f;
			GameObject.Find ("UIManager").GetComponent<UIManager> ().GameplayUI.SetActive (false);
			GameObject.Find ("UIManager").GetComponent<UIManager> ().RadarCam.SetActive (false);
			GameObject.Find ("HeroUIController").GetComponent<HeroUIController> ().Attack1Up ();
			GameObject.Find ("HeroUIController").GetComponent<HeroUIController> ().AttackWeaponUp ();
			Camera.main.gameObject.SetActive (false);
			GameObject.Find ("Player").gameObject.transform.FindChild ("EndCam").gameObject.SetActive (true);
		} else {
			// Level 8 needs one death more than prisonersCount before it ends.
			if (GPrisoner.levelNumber == 8) {
				print ("LEVEL 8");
				// prisonerDeathCount only rises after the wait below, so +1 counts this death now:
				// with 5 prisoners, the fifth death sees 4 + 1 = 5 and starts the end view.
				if (prisonerDeathCount + 1 >= GPrisoner.prisonersCount + 1) {
					Time.timeScale = 0.3f;
					GameObject.Find ("UIManager").GetComponent<UIManager> ().GameplayUI.SetActive (false);
					GameObject.Find ("UIManager").GetComponent<UIManager> ().RadarCam.SetActive (false);
					GameObject.Find ("HeroUIController").GetComponent<HeroUIController> ().Attack1Up ();
					GameObject.Find ("HeroUIController").GetComponent<HeroUIController> ().AttackWeaponUp ();
					Camera.main.gameObject.SetActive (false);
					GameObject.Find ("Player").gameObject.transform.FindChild ("EndCam").gameObject.SetActive (true);
				}
			} else if (prisonerDeathCount + 1 >= GPrisoner.prisonersCount) {
				print ("TIME SCALE CHANGED");
				Time.timeScale = 0.3f;
				GameObject.Find ("UIManager").GetComponent<UIManager> ().GameplayUI.SetActive (false);
				GameObject.Find ("UIManager").GetComponent<UIManager> ().RadarCam.SetActive (false);
				GameObject.Find ("HeroUIController").GetComponent<HeroUIController> ().Attack1Up ();
				GameObject.Find ("HeroUIController").GetComponent<HeroUIController> ().AttackWeaponUp ();
				Camera.main.gameObject.SetActive (false);
				GameObject.Find ("Player").gameObject.transform.FindChild ("EndCam").gameObject.SetActive (true);
			}
		}
				
		// A dead prisoner's collider is turned off so weapons no longer register on it.
		if (GetComponent<CapsuleCollider> () && this.gameObject.tag != "Player") {
			GetComponent<CapsuleCollider> ().enabled = false;
		}

		// WaitForSeconds uses scaled time, so at timeScale 0.3 this lasts about 10 real seconds.
		yield return new WaitForSeconds (3f);

		if (this.gameObject.tag != "Player") {
			Destroy (Bar.transform.parent.gameObject);
			GetComponent<AIEnemyHit> ().enabled = false;
			// The count and the text, shown as deaths / prisonersCount, change only here, after
			// the wait.
			prisonerDeathCount++;
			GPrisoner.PrisonerCountText.text = prisonerDeathCount + " / " + GPrisoner.prisonersCount;
		}

		print ("prisonerDeathCount" + prisonerDeathCount + "GPrisoner.prisonersCount" + GPrisoner.prisonersCount);

		// Same thresholds as at the start of the coroutine, now with the incremented count.
		if (this.gameObject.tag == "Player") {
			callGameOver ();
		} else {
			if (GPrisoner.levelNumber == 8) {
				print ("LEVEL 8");
				if (prisonerDeathCount >= GPrisoner.prisonersCount + 1) {
					callGameComplete ();
				}
			} else if (prisonerDeathCount >= GPrisoner.prisonersCount) {
				callGameComplete ();
			}
		}
	}

	void callGameComplete ()
	{
		print ("LEVELSUCCESS");
		prisonerDeathCount = 0;
		GameObject.Find ("UIManager").GetComponent<UIManager> ().RadarCam.SetActive (false);
		StopPrisonersAttacking ();
		// Unlocks the next level under a key named after the difficulty; GetInt gives 0 for a
		// missing key, so finishing Easy level 3 saves 4 unless 4 or more is already stored.
		if (GPrisoner.levelNumber + 1 > PlayerPrefs.GetInt (GeneratePrisoners.currentGameLevel.ToString ())) 
		{
			PlayerPrefs.SetInt (GeneratePrisoners.currentGameLevel.ToString (), GPrisoner.levelNumber + 1);
		}
		GameObject.Find ("Audios").transform.FindChild ("LevelSuccessSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("UIManager").GetComponent<UIManager> ().ShowLevelSuccess ();
	}

	/// <summary>
	/// Shares the reset and freeze steps of callGameComplete but saves no progress.
	/// </summary>
	void callGameOver ()
	{
		prisonerDeathCount = 0;
		GameObject.Find ("UIManager").GetComponent<UIManager> ().RadarCam.SetActive (false);
		StopPrisonersAttacking ();
		GameObject.Find ("Audios").transform.FindChild ("LevelFailSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("UIManager").GetComponent<UIManager> ().ShowLevelFail ();
	}

	/// <summary>
	/// Enables NavAgentMove on every Prisoner-tagged object that has one, not just this character.
	/// </summary>
	IEnumerator EnableAttacking ()
	{
		yield return new WaitForSeconds (2f);
		foreach (GameObject prisoner in GameObject.FindGameObjectsWithTag("Prisoner")) {
			if (prisoner.GetComponent<NavAgentMove> ()) {
				prisoner.GetComponent<NavAgentMove> ().enabled = true;
			}
		}
	}

	/// <summary>
	/// Turns off the player's Animator when the Player-tagged object has a HeroCtrl, and AIEnemyHit
	/// on each prisoner, so fighting stops once the level ends.
	/// </summary>
	void StopPrisonersAttacking ()
	{
		if (GameObject.FindGameObjectWithTag ("Player").GetComponent<HeroCtrl> ()) 
		{
			GameObject.FindGameObjectWithTag ("Player").GetComponent<Animator> ().enabled = false;
		}
		foreach (GameObject prisoner in GameObject.FindGameObjectsWithTag("Prisoner")) 
		{
			prisoner.GetComponent<AIEnemyHit> ().enabled = false;
		}
	}

	IEnumerator DisableHitAnimation ()
	{
		yield return new WaitForSeconds (0.7f);
		anim.SetBool ("GettingHit", false);
	}
}
