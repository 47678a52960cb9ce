/*
 * Sets up a level scene from the saved level number and the static game mode, then spawns
 * prisoners over time and, on some levels, police for them to follow. Awake applies the mode's
 * player setup and starting weapon. Start picks a prefab and reads the level table once to learn
 * how many prisoners to spawn, then starts one delayed coroutine per prisoner. Each coroutine
 * reads the same table again, which rewrites the shared fields with the counts, flags and a fresh
 * random spawn point. It then creates one prisoner, registers it with the player's radar and sets
 * its movement, attack cooldown, speed and weapon. The first coroutine to reach the police step
 * creates all police, and later ones only link their prisoner to one of them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GeneratePrisoners : MonoBehaviour {

	/// <summary>
	/// Difficulty mode. The value in use is the static currentGameLevel, which picks the table in
	/// PrisonersPositions, the player's weapon in CheckCurrentWeapons and the attack cooldowns of
	/// spawned enemies.
	/// </summary>
	public enum GameLevel{Easy, Medium , Hard};

	// Player in Scene
	public GameObject Player;
	// Any Other Prefab Also be added here
	public GameObject[] policePrefabs;
	/// <summary>
	/// Overwritten in Start and at each spawn with a random entry of policePrefabs, so any
	/// inspector value is replaced. Its transform supplies the spawn rotation and the height of
	/// every spawn point. On the lowest levels of each mode it also supplies the base spawn
	/// position.
	/// </summary>
	public GameObject prisoner;
	/// <summary>
	/// Prefab instantiated policeCount times, once per scene, as the objects prisoners follow. Each
	/// copy has its first two children and its HeroCamera and HeroCtrl components switched off
	/// after spawning.
	/// </summary>
	public GameObject policeMan;
	/// <summary>
	/// Used as a scene object, not copied. It is activated and given speed 6 on level 8, but its
	/// attack cooldown is set on every spawn of every level, so it must be assigned even where it
	/// never appears.
	/// </summary>
	public GameObject Gangster;

	/// <summary>
	/// Set by PrisonersPositions from the mode and level. For a level outside 1 to 15 no case
	/// matches and the inspector value stays. It sizes spawnedPrisoners and sets how many
	/// coroutines Start launches and the total shown in PrisonerCountText.
	/// </summary>
	public int prisonersCount;

	/// <summary>
	/// Read from the PlayerPrefs key LevelSelected in Awake, defaulting to 1, so any inspector
	/// value is replaced before Start runs.
	/// </summary>
	public int levelNumber;
	public bool CanDie  = true;
	/// <summary>
	/// Set only by PrisonersPositions and never reset, so a case that does not mention one keeps
	/// its earlier value, false by default. isPoliceAvail gates linking prisoners to police,
	/// prisonhasBat changes each new prisoner's weapon state, and hasShield shows the player's
	/// shield at a spawn when true.
	/// </summary>
	private bool isPoliceAvail, prisonhasBat, hasShield;

	/// <summary>
	/// Spawn anchors found by the PrisonerPosition tag. rnint indexes 0 to 2 into this array, so
	/// any level that uses anchors needs at least three tagged objects in the scene.
	/// </summary>
	private GameObject[] ReferenceObject;

	/// <summary>
	/// Assigned to the player's Animator in Awake, in Easy mode only.
	/// </summary>
	public RuntimeAnimatorController easyLevelAnimator;

	/// <summary>
	/// Static, so it keeps its value across scene loads. It must be set before Awake runs, or its
	/// default, Easy, applies.
	/// </summary>
	public static GameLevel currentGameLevel;

	/// <summary>
	/// Shows deaths over total. It is written once, in Start.
	/// </summary>
	public Text PrisonerCountText;


	/// <summary>
	/// Number of police to create, set by PrisonersPositions. It is compared with prisonersCount to
	/// choose how prisoners are linked to police.
	/// </summary>
	int policeCount;

	/// <summary>
	/// Set true at the end of the first spawn, so police are created only once per scene, by
	/// whichever coroutine runs first.
	/// </summary>
	bool isPoliceCreated;
	/// <summary>
	/// canCreatePolice enables both police creation and linking. canNavAgentMove and canAIEnemyHit
	/// become the enabled state of each spawned prisoner's NavAgentMove and AIEnemyHit.
	/// </summary>
	bool canCreatePolice, canNavAgentMove, canAIEnemyHit;

	/// <summary>
	/// Written by PrisonersPositions and read right after by the same coroutine, so each prisoner
	/// gets a freshly randomized point.
	/// </summary>
	Vector3 positionPrisoners;

	/// <summary>
	/// Anchor index from 0 to 2, drawn again on every PrisonersPositions call. Police placement
	/// reuses whatever value the most recent call left.
	/// </summary>
	int rnint;

	/// <summary>
	/// Police created on the first spawn. Prisoners are linked to entries by index or parity, or
	/// all to entry 0.
	/// </summary>
	GameObject[] TempPolice;

	/// <summary>
	/// Sized prisonersCount and indexed by the coroutine's PrefabIndex. The index stays in range as
	/// long as the table gives the same count in Start and in each coroutine.
	/// </summary>
	GameObject[] spawnedPrisoners;

	int policeINdex;

	int count;

	/// <summary>
	/// Runs before Start, so the level number and mode setup are in place before PrisonersPositions
	/// reads them. timeScale is reset to 1 because the spawn delays use WaitForSeconds, which
	/// follows scaled time; a leftover pause would hold every spawn. Easy swaps the animator and
	/// hides the weapon button. Because the branches are exclusive, other modes show the hint on
	/// levels 1 and 2 only.
	/// </summary>
	void Awake(){

		//Time Scale for Pause and play
		Time.timeScale = 1;

		//Level Selected Retrieve Through PlayerPreferences
		levelNumber = PlayerPrefs.GetInt ("LevelSelected", 1);

		// This is for debugging in Editor
		print ("CURRENT MODE" + currentGameLevel + "CURRENT LEVEL NUM: " + levelNumber);
		// Logs the level and mode as a screen name through the ads class.
		GssAdSdk.TenlogixAds.logScreen ("Level" + levelNumber + "Mode:" + currentGameLevel);

		if (currentGameLevel == GameLevel.Easy) {

			//Player Animation according to Game Level
			Player.GetComponent<Animator>().runtimeAnimatorController = easyLevelAnimator;

			// First Weapon is Hand and cannot be destroyed so hide the change Weapon button
			GameObject.Find("UIManager").GetComponent<UIManager>().weaponBtn.SetActive(false);
		}
		else if(levelNumber == 1 || levelNumber == 2){

			//First Two Levels for all Modes has Number Of Prisoners and also tell the users to touch the Prisoner to eliminate
			GameObject.Find("UIManager").GetComponent<UIManager>().hint.SetActive(true);
		}


			// Runs for every mode, outside the if chain, to give the player the mode's starting
			// weapon.
			CheckCurrentWeapons ();
	}

	// Use this for initialization of components of Scrpits and Functions
	void Start () {

		//Get All Objects from Tag for Dynamic Object Positions
		ReferenceObject = new GameObject[3];
		// The search result replaces the three-slot array, so its length is the number of tagged
		// objects. Both this array and prisoner must be ready before PrisonersPositions runs,
		// since the table reads them.
		ReferenceObject = GameObject.FindGameObjectsWithTag("PrisonerPosition");

		// Which Object will instantiate
		prisoner = policePrefabs[Random.Range(0, policePrefabs.Length)];

		//Prisoners and Police Positions will decide where there
		PrisonersPositions ();

		//This is the first coroutine for generating prisoners
		StartCoroutine(GeneratePrisonersPrefab(0,0.1f));

		//This is the loop for all prisoners and all prisoners will use same Index for diffrent time
		for (int i = 1; i < prisonersCount; i++) {
			
			// The loop bound comes from the PrisonersPositions call above. Prisoner 0 appears
			// after 0.1 seconds, and each other prisoner gets its own delay from 0.1 to 15
			// seconds, so spawn order is random. Example: prisonersCount 4 starts three more
			// coroutines, for indices 1, 2 and 3.
			StartCoroutine(GeneratePrisonersPrefab(i,Random.Range(0.1f,15)));
		}

		//Prisoner Death Count and total Count updating in UIManager
		PrisonerCountText.text = HealthScript.prisonerDeathCount + " / " + prisonersCount;
	}

	/// <summary>
	/// Level table for each mode. It sets prisonersCount, the movement and attack flags, the police
	/// settings and a random spawn point from the current prefab and a newly drawn anchor. It is
	/// called once from Start and again at each spawn, so the counts repeat while the point differs
	/// each time. Fields a case does not set keep earlier values, and an unmatched level or mode
	/// changes nothing but rnint.
	/// </summary>
	void PrisonersPositions(){

		// The integer overload excludes the upper bound, giving 0, 1 or 2.
		rnint = Random.Range (0, 3);
		if (currentGameLevel == GameLevel.Easy) 
		{
				// In Easy, levels 1 to 4 create no police and levels 3 and 4 keep NavAgentMove
				// off. From level 5 police appear, except on levels 8 and 11.
				switch (levelNumber) {

				case 1:
							prisonersCount = 1;
							canNavAgentMove = true;
							canAIEnemyHit = true;
							// Spawns at the prefab's own stored position, so the single prisoner
							// appears at the same spot each time.
							positionPrisoners = prisoner.transform.position;
							prisonhasBat = false;
							break;
				case 2:
							prisonersCount = 3;
							canNavAgentMove = true;
							canAIEnemyHit = true;
							// x lies between the prefab's x and one unit less, and z between its z
							// and five units less; y is the prefab's height.
							positionPrisoners = new Vector3 (Random.Range (prisoner.transform.position.x, prisoner.transform.position.x - 1), prisoner.transform.position.y, Random.Range (prisoner.transform.position.z, prisoner.transform.position.z - 5));
							break;
				case 3:
							prisonersCount = 3;
							// With this false, NavAgentMove stays disabled on every prisoner of
							// this level.
							canNavAgentMove = false;
							canAIEnemyHit = true;
							// Spawns around a random anchor, with x from its x down by 16 and z
							// from its z up by 16. Example: anchor (10, 0, 20) gives x between 10
							// and -6 and z between 20 and 36.
							positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 16), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 16));
							break;

				case 4:
							prisonersCount = 4;
							canNavAgentMove = false;
							canAIEnemyHit = true;
							positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 15), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 15));
							hasShield = false;
							break;
				case 5:
							prisonersCount = 2;
							canNavAgentMove = true;
							canAIEnemyHit = true;
							canCreatePolice = true;
							// One police for two prisoners: the counts differ and policeCount is
							// not above 1, so both prisoners follow TempPolice[0].
							policeCount = 1;
							positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
							isPoliceAvail = true;
							hasShield = false;
							break;
				case 6:
							prisonersCount = 2;
							canNavAgentMove = true;
							canAIEnemyHit = true;
							canCreatePolice = true;
							policeCount = 2;
							positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
							isPoliceAvail = true;
							prisonhasBat = false;
							hasShield = false;
							break;
				case 7:
							prisonersCount = 4;
							canNavAgentMove = true;
							canAIEnemyHit = true;
							canCreatePolice = true;
							// Equal counts, so prisoner i follows police i.
							policeCount = 4;
							positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
							isPoliceAvail = true;
							prisonhasBat = false;
							hasShield = false;
							break;
				case 8:
							prisonersCount = 1;
							canNavAgentMove = true;
							canAIEnemyHit = true;
							// Level 8 also activates the Gangster scene object at each spawn.
							canCreatePolice = false;
							positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
							break;

				case 9:
							prisonersCount = 4;
							canNavAgentMove = true;
							canAIEnemyHit = true;
							canCreatePolice = true;
							policeCount = 1;
							positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
							isPoliceAvail = true;
							hasShield = false;
							break;
				case 10:
							prisonersCount = 5;
							canNavAgentMove = true;
							canAIEnemyHit = true;
							canCreatePolice = true;
							policeCount = 5;
							positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
							isPoliceAvail = true;
							hasShield = false;
							break;
				case 11:
							prisonersCount = 7;
							canNavAgentMove = true;
							canAIEnemyHit = true;
							// With canCreatePolice false, no police are made and no prisoner is
							// linked, even though isPoliceAvail is set.
							canCreatePolice = false;
							positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
							isPoliceAvail = true;
							hasShield = false;
							break;
				case 12:
							prisonersCount = 8;
							canNavAgentMove = true;
							canAIEnemyHit = true;
							canCreatePolice = true;
							// 8 prisoners and 5 police: the counts differ and policeCount is above
							// 1, so even indices follow police 0 and odd ones police 1. The other
							// three police are spawned but no prisoner follows them.
							policeCount = 5;
							positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
							isPoliceAvail = true;
							hasShield = false;
							break;
				case 13:
							prisonersCount = 6;
							canNavAgentMove = true;
							canAIEnemyHit = true;
							canCreatePolice = true;
							policeCount = 6;
							positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
							isPoliceAvail = true;
							hasShield = false;
							break;
				case 14:
							prisonersCount = 6;
							canNavAgentMove = true;
							canAIEnemyHit = true;
							canCreatePolice = true;
							policeCount = 6;
							positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
							isPoliceAvail = true;
							prisonhasBat = false;
							hasShield = false;
							break;
				case 15:
							prisonersCount = 5;
							canNavAgentMove = true;
							canAIEnemyHit = true;
							canCreatePolice = true;
							policeCount = 5;
							positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
							isPoliceAvail = true;
							prisonhasBat = false;
							hasShield = false;
							break;


				// An unknown level leaves every field as it was, so prisonersCount keeps its
				// inspector value.
				default:
							break;
				}

			} else if (currentGameLevel == GameLevel.Medium) {

					// Medium creates no police until level 7 and keeps NavAgentMove off on levels
					// 4 to 6.
					switch (levelNumber) {

					case 1:
								prisonersCount = 1;
								canNavAgentMove = true;
								canAIEnemyHit = true;
								positionPrisoners = prisoner.transform.position;
								break;
					case 2:
								prisonersCount = 3;
								canNavAgentMove = true;
								canAIEnemyHit = true;
								positionPrisoners = new Vector3 (Random.Range (prisoner.transform.position.x, prisoner.transform.position.x - 1), prisoner.transform.position.y, Random.Range (prisoner.transform.position.z, prisoner.transform.position.z - 5));
								break;
					case 3:
								prisonersCount = 4;
								canNavAgentMove = true;
								canAIEnemyHit = true;
								positionPrisoners = new Vector3 (Random.Range (prisoner.transform.position.x, prisoner.transform.position.x - 1), prisoner.transform.position.y, Random.Range (prisoner.transform.position.z, prisoner.transform.position.z - 5));
								break;
					case 4:
								prisonersCount = 5;
								canNavAgentMove = false;
								canAIEnemyHit = true;
								positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
								break;
					case 5:
								prisonersCount = 7;
								canNavAgentMove = false;
								canAIEnemyHit = true;
								positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
								break;
					case 6:
								prisonersCount = 8;
								canNavAgentMove = false;
								canAIEnemyHit = true;
								// This level spreads spawns over 14 units instead of 12.
								positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 14), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 14));
								hasShield = false;
								break;
					case 7:
								prisonersCount = 4;
								canNavAgentMove = true;
								canAIEnemyHit = true;
								canCreatePolice = true;
								policeCount = 2;
								positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
								isPoliceAvail = true;
								hasShield = false;
								break;
					case 8:
								prisonersCount = 2;
								canNavAgentMove = true;
								canAIEnemyHit = true;
								canCreatePolice = false;
								positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
							break;


					case 9:
								prisonersCount = 4;
								canNavAgentMove = true;
								canAIEnemyHit = true;
								canCreatePolice = true;
								policeCount = 2;
								positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
								isPoliceAvail = true;
								hasShield = false;
								break;


					case 10:
								prisonersCount = 4;
								canNavAgentMove = true;
								canAIEnemyHit = true;
								canCreatePolice = true;
								policeCount = 4;
								positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
								isPoliceAvail = true;
								prisonhasBat = false;
								hasShield = false;
								break;


					case 11:
								prisonersCount = 6;
								canNavAgentMove = true;
								canAIEnemyHit = true;
								canCreatePolice = true;
								policeCount = 6;
								positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
								isPoliceAvail = true;
								prisonhasBat = false;
								hasShield = false;
								break;


					case 12:
								prisonersCount = 5;
								canNavAgentMove = true;
								canAIEnemyHit = true;
								canCreatePolice = true;
								policeCount = 5;
								positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
								isPoliceAvail = true;
								prisonhasBat = false;
								hasShield = false;
								break;

					case 13:
								prisonersCount = 6;
								canNavAgentMove = true;
								canAIEnemyHit = true;
								canCreatePolice = true;
								policeCount = 6;
								positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
								isPoliceAvail = true;
								prisonhasBat = false;
								hasShield = false;
								break;

					case 14:
								prisonersCount = 6;
								canNavAgentMove = true;
								canAIEnemyHit = true;
								canCreatePolice = true;
								policeCount = 6;
								positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
								isPoliceAvail = true;
								prisonhasBat = false;
								hasShield = false;
								break;

					case 15:
								prisonersCount = 7;
								canNavAgentMove = true;
								canAIEnemyHit = true;
								canCreatePolice = true;
								policeCount = 7;
								positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
								isPoliceAvail = true;
								prisonhasBat = false;
								hasShield = false;
								break;

					default:
								break;
					}


				} else if (currentGameLevel == GameLevel.Hard) {

						// Hard cases end with return instead of break. Nothing follows the if
						// chain, so both end the method the same way.
						switch (levelNumber) {

						case 1:
									prisonersCount = 1;
									canNavAgentMove = true;
									canAIEnemyHit = true;
									positionPrisoners = prisoner.transform.position;
									hasShield = false;
									return;
						case 2:
									prisonersCount = 3;
									canNavAgentMove = true;
									canAIEnemyHit = true;
									positionPrisoners = new Vector3 (Random.Range (prisoner.transform.position.x, prisoner.transform.position.x - 1), prisoner.transform.position.y, Random.Range (prisoner.transform.position.z, prisoner.transform.position.z - 5));
									hasShield = false;
									return;
						case 3:
									prisonersCount = 5;
									canNavAgentMove = true;
									canAIEnemyHit = true;
									positionPrisoners = new Vector3 (Random.Range (prisoner.transform.position.x, prisoner.transform.position.x - 1), prisoner.transform.position.y, Random.Range (prisoner.transform.position.z, prisoner.transform.position.z - 5));
									hasShield = false;
									return;

						case 4:
									prisonersCount = 6;
									canNavAgentMove = true;
									canAIEnemyHit = true;
									positionPrisoners = new Vector3 (Random.Range (prisoner.transform.position.x, prisoner.transform.position.x - 1), prisoner.transform.position.y, Random.Range (prisoner.transform.position.z, prisoner.transform.position.z - 5));
									hasShield = false;
									return;
						case 5:
									prisonersCount = 7;
									canNavAgentMove = true;
									canAIEnemyHit = true;
									positionPrisoners = new Vector3 (Random.Range (prisoner.transform.position.x, prisoner.transform.position.x - 1), prisoner.transform.position.y, Random.Range (prisoner.transform.position.z, prisoner.transform.position.z - 5));
									hasShield = false;
									return;
						case 6:
									prisonersCount = 7;
									canNavAgentMove = false;
									canAIEnemyHit = true;
									positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 10), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 10));
									hasShield = false;
									return;
						case 7:
									prisonersCount = 8;
									canNavAgentMove = false;
									canAIEnemyHit = true;
									positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
									hasShield = false;
									return;
						case 8:
									prisonersCount = 6;
									canNavAgentMove = true;
									canAIEnemyHit = true;
									canCreatePolice = false;
									positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
									hasShield = false;
										return;


						case 9:
									prisonersCount = 6;
									canNavAgentMove = true;
									canAIEnemyHit = true;
									canCreatePolice = true;
									policeCount = 2;
									positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
									isPoliceAvail = true;
									hasShield = false;
									return;


						case 10:
									prisonersCount = 7;
									canNavAgentMove = true;
									canAIEnemyHit = true;
									canCreatePolice = true;
									policeCount = 7;
									positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
									isPoliceAvail = true;
									// Hard levels 10 to 15 set prisonhasBat, so each prisoner gets
									// its weapon state changed at spawn.
									prisonhasBat = true;
									hasShield = false;
									return;


						case 11:
									prisonersCount = 8;
									canNavAgentMove = true;
									canAIEnemyHit = true;
									canCreatePolice = true;
									policeCount = 8;
								positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
									isPoliceAvail = true;
									prisonhasBat = true;
									hasShield = false;
									return;


						case 12:
									prisonersCount = 10;
									canNavAgentMove = true;
									canAIEnemyHit = true;
									canCreatePolice = true;
									policeCount = 5;
								positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
									isPoliceAvail = true;
									prisonhasBat = true;
									hasShield = false;
									return;

						case 13:
									prisonersCount = 12;
									canNavAgentMove = true;
									canAIEnemyHit = true;
									canCreatePolice = true;
									// 16 police for 12 prisoners, so the parity rule applies and
									// only police 0 and 1 have followers.
									policeCount = 16;
								positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
									isPoliceAvail = true;
									prisonhasBat = true;
									hasShield = false;
									return;

						case 14:
									prisonersCount = 14;
									canNavAgentMove = true;
									canAIEnemyHit = true;
									canCreatePolice = true;
									policeCount = 7;
								positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
									isPoliceAvail = true;
									prisonhasBat = true;
									hasShield = false;
									return;

						case 15:
									prisonersCount = 10;
									canNavAgentMove = true;
									canAIEnemyHit = true;
									canCreatePolice = true;
									policeCount = 10;
								positionPrisoners = new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x - 12), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z + 12));
									isPoliceAvail = true;
									prisonhasBat = true;
									hasShield = false;
									return;

						default:
									break;
						}



				}
	}

	//PRISONER COROUTINE
	IEnumerator GeneratePrisonersPrefab (int PrefabIndex, float time) {

		// Waits time seconds of scaled time, then spawns the prisoner for PrefabIndex. All
		// coroutines share the class fields and each rewrites them through PrisonersPositions
		// before use. There is no yield after this wait, so one spawn runs to its end before
		// another coroutine resumes.
		yield return new WaitForSeconds(time);
		//This audio played while every prisoner instantiate
		if(!GameObject.Find("Audios").transform.FindChild("Buzzer").GetComponent<AudioSource>().isPlaying){
			// The buzzer starts only if it is not already playing, so overlapping spawns do not
			// restart it.
			GameObject.Find("Audios").transform.FindChild("Buzzer").GetComponent<AudioSource>().Play();
		}
		// Which Object will instantiate
		prisoner = policePrefabs[Random.Range(0, policePrefabs.Length)];

		//Prisoners and Police Positions will decide where there
		PrisonersPositions ();

		//If Prisoners has Shield then the Player's Shield will be shown
		if (hasShield == true) {
			Player.GetComponent<ActiveWeapon> ().ShowShield ();
		}
		//Random assign the Speed
		var prisonerSpeed = Random.Range (2, 6);

		//Create an Object Array as much as Prisoners will Instantiate
		spawnedPrisoners = new GameObject[prisonersCount];

		// Prisoner will Instantiate
		GameObject prefab = Instantiate(prisoner, positionPrisoners, prisoner.transform.rotation) as GameObject;

		//Player will get reference of prisoner
		Player.GetComponent<Radar> ().createRadarObjects (prefab);

		//Assign to that Array
		spawnedPrisoners [PrefabIndex] = prefab;


		// Runs only in the first coroutine to get here on a police level. TempPolice must exist
		// before the follow links below index into it.
		if (isPoliceCreated == false && canCreatePolice == true) {

			//As many as Police needed or Prisoners
			TempPolice = new GameObject[policeCount];

			// Police are placed around anchor rnint from the latest PrisonersPositions call: x up
			// to 13 above its x and z up to 13 below its z, at the prefab's height.
			for (int i = 0; i < policeCount; i++) {

						// Police Instantiate on different Positions
						GameObject police = Instantiate (policeMan, new Vector3 (Random.Range (ReferenceObject [rnint].transform.position.x, ReferenceObject [rnint].transform.position.x + 13), prisoner.transform.position.y, Random.Range (ReferenceObject [rnint].transform.position.z, ReferenceObject [rnint].transform.position.z - 13)), prisoner.transform.rotation) as GameObject;
						//This array is for dynamic and static arrays function according to the game Levels requirments
						TempPolice [i] = police;
						// Settings if police man cannot follow anyone   ---> This is By Code
						police.SetActive (true);

						// After the copy is activated, its first two children and its HeroCamera
						// and HeroCtrl components are switched off, leaving only its other
						// components running.
						police.transform.GetChild (0).gameObject.SetActive (false);
						police.transform.GetChild (1).gameObject.SetActive (false);
						police.GetComponent<HeroCamera> ().enabled = false;
						police.GetComponent<HeroCtrl> ().enabled = false;
					}
				}


		// Equal counts pair prisoner i with police i, and TempPolice[PrefabIndex] is in range
		// because both arrays have that length. Example: Easy 7 has 4 and 4, so prisoner 2 follows
		// police 2.
		if (canCreatePolice == true && policeCount == prisonersCount)
		{
				print ("EQUAL");
				// Prisoners will follow the Police
				spawnedPrisoners [PrefabIndex].GetComponent<NavAgentMove> ().FollowObject = TempPolice [PrefabIndex];
		} else if (canCreatePolice == true && policeCount > 1) {

				// More than one police but a different count: prisoners alternate between the
				// first two police by index parity. Example: Hard 9 has 6 prisoners and 2 police,
				// so 0, 2 and 4 follow police 0, and 1, 3 and 5 follow police 1.
				print ("GREATER");
						if (isPoliceAvail == true) {

								//This is For Loop in which Equal prisoners will be follow Police
								if (PrefabIndex % 2 == 0) {
										spawnedPrisoners [PrefabIndex].GetComponent<NavAgentMove> ().FollowObject = TempPolice [0];
								} else {
					
										spawnedPrisoners [PrefabIndex].GetComponent<NavAgentMove> ().FollowObject = TempPolice [1];
								}
						}
		} else if (canCreatePolice == true) {
					// Reached when policeCount differs from prisonersCount and is not above 1. The
					// prisoner follows police 0, as on Easy 9 with 4 prisoners and 1 police.
					print ("OTHER");
					if (isPoliceAvail == true) {

								
								// spawnedPrisoners is reallocated on every spawn, so only the slot of
								// the prisoner spawned in this call is filled here. The null check
								// skips the empty slots, and the loop touches just that one
								// prisoner.
								foreach (GameObject spawnedPrisoner in spawnedPrisoners) {
										//This is For Loop in which all prisoners will be follow Police
										if (spawnedPrisoner != null) {
												spawnedPrisoner.GetComponent<NavAgentMove> ().FollowObject = TempPolice [0];
										}
								}

						}
				}


		// RandomIdleAnim is enabled on levels 1 to 4 in every mode.
		if (levelNumber == 1 || levelNumber == 2 || levelNumber == 3 || levelNumber == 4) {
			prefab.GetComponent<RandomIdleAnim> ().enabled = true;
				}

				// Runs on every spawn of level 8, so with several prisoners the Gangster is
				// registered with the radar and set up once per spawn.
				if (levelNumber == 8) {
						Player.GetComponent<Radar> ().createRadarObjects (Gangster);
						Gangster.SetActive (true);
			Gangster.GetComponent<NavMeshAgent>().speed = 6f;
				}


		// Set whether or not police were made; the flag only guards the creation block above.
		isPoliceCreated = true;

		//Prisoner Active Like All settings
		prefab.SetActive(true);

		// The table flags decide whether navigation and attacking are enabled on this prisoner.
		prefab.GetComponent<NavAgentMove> ().enabled = canNavAgentMove;

		prefab.GetComponent<AIEnemyHit> ().enabled = canAIEnemyHit;


		// Cooldowns by mode, prisoner then Gangster: Easy 3 and 3, Medium 2.5 and 2, Hard 2 and
		// 1.5. The Gangster gets its value on every level, even where it stays inactive.
		switch (currentGameLevel) {

			case GameLevel.Easy:
			prefab.GetComponent<AIEnemyHit> ().attackCoolDown = 3;
			Gangster.GetComponent<AIEnemyHit> ().attackCoolDown = 3;
				break;
			case GameLevel.Medium:
			prefab.GetComponent<AIEnemyHit> ().attackCoolDown = 2.5f;
			Gangster.GetComponent<AIEnemyHit> ().attackCoolDown = 2f;
				break;
			case GameLevel.Hard:
			prefab.GetComponent<AIEnemyHit> ().attackCoolDown = 2;
			Gangster.GetComponent<AIEnemyHit> ().attackCoolDown = 1.5f;
				break;
			default:
			prefab.GetComponent<AIEnemyHit> ().attackCoolDown = 2;
			Gangster.GetComponent<AIEnemyHit> ().attackCoolDown = 3;
				break;
			}

			// prisonerSpeed comes from the integer overload Random.Range(2, 6), so it is 2, 3, 4
			// or 5.
			prefab.GetComponent<NavMeshAgent> ().speed = prisonerSpeed;

			// The bat weapon state is applied once per prisoner, right after it spawns.
			if (prisonhasBat == true) {

				prefab.GetComponent<ActiveWeapon> ().ChangeEnemyWeaponState ();

			}

		}


		/// <summary>
		/// Called from Awake to give the player the mode's starting weapon. Easy keeps the default,
		/// Medium selects weapon 2 and Hard weapon 3. In both cases it then starts HeroCtrl's
		/// NextWeapon coroutine and shows the weapon.
		/// </summary>
		void CheckCurrentWeapons(){

				switch (currentGameLevel) {

				case GameLevel.Easy:
						return;
				case GameLevel.Medium:


						Player.GetComponent<ActiveWeapon> ().SelectedWeapon (2);
						// The string form of StartCoroutine finds NextWeapon by name on HeroCtrl,
						// so that method must exist there as an IEnumerator.
						Player.GetComponent<HeroCtrl> ().StartCoroutine ("NextWeapon");
						Player.GetComponent<ActiveWeapon> ().ShowWeapon ();


						return;
				case GameLevel.Hard:


						Player.GetComponent<ActiveWeapon> ().SelectedWeapon (3);
						Player.GetComponent<HeroCtrl> ().StartCoroutine ("NextWeapon");
						Player.GetComponent<ActiveWeapon> ().ShowWeapon ();
					
					return;

				default:
						break;
				}




} 

	void NumbersOfPrisoners(){

		prisonersCount = 1;

	}

	// Update is called once per frame
	void Update () {
	}
}
