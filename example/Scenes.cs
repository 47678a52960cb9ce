// The host's scenes: the objects and inspector values the scripts look up, built as the scene files
// would hold them. There is no art: models, sounds and textures are blank, named placeholders.
// 0 menu; 1-5 arena; 6, 8 plane drop; 7, 9 paraglide; 10 lifter selection; 11 milk delivery.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>Hands the scenes to the engine stand-in and loads scene 0.</summary>
	public static void Start ()
	{
		// Build is installed before the first load, so scene 0 and each later index come from it.
		Engine.sceneBuilder = Build;
		Engine.LoadScene (0);
	}

	static void Build (int index)
	{
		Debug.Log ("scene " + index);
		// Indexes 1 to 5 share the arena, 6 and 8 share the plane drop, and 7 and 9 share the
		// paraglide; an index above 11 builds nothing and only logs.
		if (index == 0) Menu ();
		else if (index <= 5) Arena ();
		else if (index == 6 || index == 8) PlaneDrop ();
		else if (index == 7 || index == 9) Paraglide ();
		else if (index == 10) Lifters ();
		else if (index == 11) Milk ();
		else Debug.Log ("not in the build");
	}

	/// <summary>
	/// Components come in through the constructor and the tag through the initializer; a tag left
	/// out is Untagged.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, string tag = "Untagged", bool active = true, params Type[] components)
	{
		GameObject go = new GameObject (name, components) { tag = tag };
		if (parent != null) {
			// Parenting keeps the world position, so the local position is then zeroed to put the
			// child on its parent's origin; At can move it afterwards.
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
		}
		go.SetActive (active);
		return go;
	}

	static GameObject At (this GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3 (x, y, z);
		return go;
	}

	static GameObject Trigger (this GameObject go)
	{
		go.AddComponent<BoxCollider> ().isTrigger = true;
		return go;
	}

	/// <summary>Tweens that run from the start (playing) or wait for PlayForward, from below the screen to their place.</summary>
	static GameObject Tweened (string name, GameObject parent, bool playing, params Type[] tweens)
	{
		// Position starts at (0, -800, 0) and scale at zero, and the object is put there too;
		// rotation only records 90 degrees about z. The to values keep their defaults: zero
		// position and rotation, and a scale of one. A disabled tween waits for PlayForward, while
		// an enabled one runs at once, so PlayBtn rises from -800 to its parent's origin.
		GameObject go = Obj (name, parent, components: tweens);
		foreach (UITweener t in go.GetComponents<UITweener> ()) {
			t.enabled = playing;
			if (t is TweenPosition p) go.transform.localPosition = p.from = new Vector3 (0, -800, 0);
			if (t is TweenRotation r) r.from = new Vector3 (0, 0, 90);
			if (t is TweenScale s) go.transform.localScale = s.from = Vector3.zero;
		}
		return go;
	}

	static T Asset<T> (string name) where T : UnityEngine.Object, new()
	{
		return new T { name = name };
	}

	static void Menu ()
	{
		GameObject cam = Obj ("Main Camera", tag: "MainCamera", components: new[] { typeof (Camera), typeof (CaptureScreen) }).At (0, 10, 0);
		Obj ("BtnTap", components: typeof (AudioSource));
		GameObject bg = Obj ("BGsound", components: new[] { typeof (AudioSource), typeof (BGSoundScript) });
		bg.GetComponent<AudioSource> ().loop = true;

		MainMenu menu = Obj ("MainMenu").AddComponent<MainMenu> ();
		menu.BGSound = bg;
		menu.logo = Tweened ("Logo", null, true, typeof (TweenPosition), typeof (TweenRotation));
		menu.SoundBtn = Obj ("SoundBtn", components: typeof (RawImage));
		menu.MusicBtn = Obj ("MusicBtn", components: typeof (RawImage));
		menu.SoundText = new[] { Asset<Texture> ("SoundOff"), Asset<Texture> ("SoundOn") };
		menu.settingsPopup = Tweened ("SettingsPopup", null, false, typeof (TweenScale));
		menu.feedbackPopup = Tweened ("FeedbackPopup", null, false, typeof (TweenScale));
		// Index 3 is the SoundBtn object itself, with no tween; BackBtn waits below the screen
		// while the other three rise.
		menu.buttons = new[] {
			Tweened ("PlayBtn", null, true, typeof (TweenPosition)),
			Tweened ("SettingsBtn", null, true, typeof (TweenPosition)),
			Tweened ("MoreGamesBtn", null, true, typeof (TweenPosition)),
			menu.SoundBtn,
			Tweened ("BackBtn", null, false, typeof (TweenPosition)),
		};
		menu.Loading = Obj ("Loading", active: false, components: typeof (LoadingTimer));
		menu.CrosspromoImage = Obj ("CrosspromoImage");
		menu.BlackImage = Obj ("BlackImage").AddComponent<Image> ();
		menu.modeSelection = Obj ("ModeSelection");
		// The three mode buttons are children of ModeSelection and wait below the screen.
		foreach (string mode in new[] { "easy", "medium", "hard" })
			Tweened (mode, menu.modeSelection, false, typeof (TweenPosition));
		menu.LevelSelection = Tweened ("LevelSelection", null, false, typeof (TweenPosition));
		menu.LevelBtnParent = Obj ("LevelButtons", menu.LevelSelection);
		// Sixteen buttons, Level1 to Level16, sit under LevelButtons, each with a child named
		// unlock.
		for (int i = 1; i <= 16; i++)
			Obj ("unlock", Obj ("Level" + i, menu.LevelBtnParent, components: typeof (Button)));

		// The player walks where the screen is clicked; the prisoner walks the waypoint route.
		menu.player = Walker ("MenuPlayer", false);
		menu.Prisoner = Walker ("Prisoner123", true);
		GameObject route = Obj ("Waypoints");
		// Each row is one x, z pair, and waypoint i + 1 takes row i, so waypoint 3 is at (0, 0,
		// 10).
		float[,] points = { { 10, 0 }, { 10, 10 }, { 0, 10 }, { -10, 10 }, { -10, 0 } };
		// The waypoints are trigger boxes named 1 to 5 under Waypoints, and each is told which
		// walker is the prisoner.
		for (int i = 0; i < 5; i++)
			Obj ((i + 1).ToString (), route, components: typeof (ChangeDestination)).Trigger ().At (points [i, 0], 0, points [i, 1])
				.GetComponent<ChangeDestination> ().PrisonerWalking = menu.Prisoner;
	}

	static GameObject Walker (string name, bool police)
	{
		// Menu walkers stop 1 unit short of their destination; AIEnemyHit is disabled, so its
		// Attack returns at once.
		GameObject go = Obj (name, components: new[] { typeof (Animator), typeof (CapsuleCollider), typeof (NavMeshAgent), typeof (NavAgentMove), typeof (AIEnemyHit) });
		go.GetComponent<NavMeshAgent> ().stoppingDistance = 1;
		go.GetComponent<NavAgentMove> ().police = police;
		go.GetComponent<AIEnemyHit> ().enabled = false;
		return go;
	}

	/// <summary>What the player, the prisoners and the Gangster share: health bar, hands and a bat.</summary>
	static GameObject Fighter (string name, string tag)
	{
		// The health bar is nested two deep: name + Bar inside name + BarHolder inside the
		// fighter. Both hand colliders start active; only a fighter tagged Prisoner, which covers
		// the prisoner and the Gangster, gets a bat here, and that bat starts inactive.
		GameObject go = Obj (name, tag: tag, components: new[] { typeof (Animator), typeof (CapsuleCollider), typeof (IsHittingScript) });
		go.AddComponent<HealthScript> ().Bar = Obj (name + "Bar", Obj (name + "BarHolder", go));
		ActiveWeapon weapon = go.AddComponent<ActiveWeapon> ();
		weapon.handColliders = new[] { Hand (name + "HandL", go, false), Hand (name + "HandR", go, false) };
		if (tag == "Prisoner")
			weapon.BatWeapon = Hand (name + "Bat", go, true);
		return go;
	}

	static GameObject Hand (string name, GameObject owner, bool bat)
	{
		// A bat gets a MeshCollider and a MeshRenderer and starts inactive; a hand gets a
		// CapsuleCollider and starts active. Either one is a trigger and tells its WeaponHit which
		// kind it is.
		GameObject go = Obj (name, owner, active: !bat, components: bat ? new[] { typeof (MeshCollider), typeof (MeshRenderer) } : new[] { typeof (CapsuleCollider) });
		go.GetComponent<Collider> ().isTrigger = true;
		go.AddComponent<WeaponHit> ().hasBat = bat;
		return go;
	}

	static GameObject Enemy (GameObject go)
	{
		// Arena enemies stop 2 units short, where menu walkers stop at 1, and they keep AIEnemyHit
		// enabled so their Attack can fire.
		go.AddComponent<NavMeshAgent> ().stoppingDistance = 2;
		go.AddComponent<NavAgentMove> ().police = true;
		go.AddComponent<AIEnemyHit> ();
		return go;
	}

	static void Arena ()
	{
		Obj ("Main Camera", tag: "MainCamera", components: typeof (Camera));
		GameObject audios = Obj ("Audios");
		foreach (string sound in new[] { "Buzzer", "LevelSuccessSound", "LevelFailSound" })
			Obj (sound, audios, components: typeof (AudioSource));
		// Three PrisonerPosition spots stand at z 20; i = 0, 1, 2 give x = -20, 0, 20.
		for (int i = 0; i < 3; i++)
			Obj ("PrisonerPosition" + i, tag: "PrisonerPosition").At (20 * i - 20, 0, 20);
		AssignPArticleList particles = Obj ("ParticleList", components: typeof (AudioSource)).AddComponent<AssignPArticleList> ();
		particles.HitSound = particles.GetComponent<AudioSource> ();
		particles.particlesList = new GameObject[9];
		// Each particle is first built as a scene object, and the list keeps what Engine.Prefab
		// returns for it.
		for (int i = 0; i < 9; i++)
			particles.particlesList [i] = Engine.Prefab (Obj ("HitParticle" + i));
		particles.bloodParticle = Engine.Prefab (Obj ("BloodParticle"));
		particles.soundList = new[] { Asset<AudioClip> ("Hit1"), Asset<AudioClip> ("Hit2"), Asset<AudioClip> ("Hit3") };

		UIManager ui = Obj ("UIManager").AddComponent<UIManager> ();
		ui.GameplayUI = Obj ("GameplayUI");
		ui.weaponBtn = Obj ("WeaponBtn", ui.GameplayUI);
		ui.hint = Obj ("Hint", ui.GameplayUI, active: false);
		ui.RadarCam = Obj ("RadarCam", components: typeof (Camera));
		ui.LevelSuccessPanel = Obj ("LevelSuccess", active: false);
		ui.LevelFailPanel = Obj ("LevelFail", active: false);

		GameObject player = Fighter ("Player", "Player");
		Obj ("EndCam", player, active: false, components: typeof (Camera));
		player.AddComponent<Radar> ().blipPrefab = Engine.Prefab (Obj ("RadarBlip"));
		player.GetComponent<HealthScript> ().PlayerSlider = Obj ("PlayerHealth", ui.GameplayUI).AddComponent<Slider> ();
		player.GetComponent<HealthScript> ().PlayerSlider.value = 1;
		ActiveWeapon arms = player.GetComponent<ActiveWeapon> ();
		arms.playerWeapons = new GameObject[3];
		arms.playerWeaponHolsters = new GameObject[3];
		// Weapon1 to Weapon3 are built as inactive bats, each with a holster object whose renderer
		// is off.
		for (int i = 0; i < 3; i++) {
			arms.playerWeapons [i] = Hand ("Weapon" + (i + 1), player, true);
			arms.playerWeaponHolsters [i] = Obj ("Holster" + (i + 1), player, components: typeof (MeshRenderer));
			arms.playerWeaponHolsters [i].GetComponent<MeshRenderer> ().enabled = false;
		}
		// Weapon1 and Holster1 serve both as ActiveWeapon's bat and as HeroCtrl's sword hand and
		// holster, so HeroCtrl.Draw shows one and hides the other of the same pair.
		arms.BatWeapon = arms.playerWeapons [0];
		arms.BatWeaponHolster = arms.playerWeaponHolsters [0];
		arms.Shield = Obj ("Shield", player, active: false);
		HeroCtrl hero = player.AddComponent<HeroCtrl> ();
		hero.weapons.sword_Hand = arms.BatWeapon;
		hero.weapons.sword_Holster = arms.BatWeaponHolster;
		player.AddComponent<HeroCamera> ();

		HeroUIController buttons = Obj ("HeroUIController").AddComponent<HeroUIController> ();
		buttons.Player = hero;
		buttons.attackBtn = Obj ("AttackBtn", ui.GameplayUI, components: typeof (Image));
		buttons.punchAttack = Asset<Sprite> ("Punch");
		buttons.batAttack = Asset<Sprite> ("Bat");

		GameObject prisoner = Enemy (Fighter ("Prisoner", "Prisoner")).At (10, 0, 20);
		prisoner.AddComponent<RandomIdleAnim> ().enabled = false;
		// The Gangster is tagged Prisoner, so Fighter gave it a bat; it follows the player and
		// starts inactive.
		GameObject gangster = Enemy (Fighter ("Gangster", "Prisoner")).At (0, 0, 30);
		gangster.GetComponent<NavAgentMove> ().FollowObject = player;
		gangster.SetActive (false);
		// The policeman is built without Fighter, so it has no health bar, hands or weapons, and
		// its NavAgentMove from Enemy is switched off.
		GameObject police = Obj ("Police", tag: "Police", components: new[] { typeof (Animator), typeof (CapsuleCollider), typeof (HeroCamera), typeof (HeroCtrl), typeof (PolicePrefatHit) });
		Obj ("PoliceCam", police, components: typeof (Camera));
		Obj ("PoliceCanvas", police);
		Enemy (police).GetComponent<NavAgentMove> ().enabled = false;

		GeneratePrisoners generate = Obj ("generatePrisons").AddComponent<GeneratePrisoners> ();
		generate.Player = player;
		// policePrefabs holds a prefab made from the prisoner, while prisoner keeps the scene
		// object itself.
		generate.policePrefabs = new[] { Engine.Prefab (prisoner) };
		generate.prisoner = prisoner;
		generate.policeMan = Engine.Prefab (police);
		generate.Gangster = gangster;
		generate.easyLevelAnimator = Asset<RuntimeAnimatorController> ("EasyLevel");
		generate.PrisonerCountText = Obj ("PrisonerCount", ui.GameplayUI).AddComponent<Text> ();
	}

	/// <summary>What every UIControllerPara level has: sounds, the hint, the UI and its panels, and the GameManager.</summary>
	static GameManager LevelUI (GameObject camera, bool intro)
	{
		Obj ("ButtonClickSound", components: typeof (AudioSource));
		Obj ("GameplayAmbience", components: typeof (AudioSource));
		Obj ("LevelObjective");
		UIControllerPara ui = Obj ("UIController").AddComponent<UIControllerPara> ();
		// With an intro, the gameplay UI starts inactive and GameManager.StartAnimationDone
		// switches it on; Paraglide passes false and starts with the UI on.
		ui.GameplayUI = Obj ("GameplayUI", active: !intro);
		ui.UI_InGame = Obj ("InGame", ui.GameplayUI);
		ui.UI_PauseButton = Obj ("PauseButton", ui.GameplayUI);
		// The dashboard and the pause panel start hidden, the sound slider starts at full, and the
		// failure text starts switched off.
		ui.UI_Dashboard = Obj ("Dashboard", ui.GameplayUI, active: false);
		ui.UI_GearHandle = Obj ("GearHandle", ui.UI_InGame, components: typeof (RectTransform));
		ui.UI_PausePanel = Obj ("PausePanel", active: false);
		ui.soundSlider = Obj ("SoundSlider", ui.UI_PausePanel, components: typeof (Slider));
		ui.soundSlider.GetComponent<Slider> ().value = 1;
		ui.levelFailedText = Obj ("LevelFailedText").AddComponent<Text> ();
		ui.levelFailedText.enabled = false;
		// The end panels stay active, but each holds three tweened children, LevelSuccess0 to 2
		// and LevelFail0 to 2, that wait below the screen until played forward.
		ui.LevelSuccessPanel = Obj ("LevelSuccess");
		ui.LevelFailPanel = Obj ("LevelFail");
		for (int i = 0; i < 3; i++) {
			Tweened ("LevelSuccess" + i, ui.LevelSuccessPanel, false, typeof (TweenPosition));
			Tweened ("LevelFail" + i, ui.LevelFailPanel, false, typeof (TweenPosition));
		}
		ui.MainCam = camera;
		camera.AddComponent<AudioListener> ();
		// The manager gets the UI, the gameplay camera and the gameplay UI; a level with an intro
		// sets introCamera itself afterwards.
		GameManager manager = Obj ("GameManager").AddComponent<GameManager> ();
		manager.uiController = ui;
		manager.gameCamera = camera;
		manager.gameplayUI = ui.GameplayUI;
		return manager;
	}

	static void PlaneDrop ()
	{
		// The gameplay camera starts inactive with LookAt off while IntroCamera stays active;
		// StartAnimationDone swaps them.
		GameObject camera = Obj ("Camera", active: false, components: new[] { typeof (Camera), typeof (LookAt) });
		camera.GetComponent<LookAt> ().enabled = false;
		GameManager manager = LevelUI (camera, true);
		UIControllerPara ui = manager.uiController;
		manager.introCamera = Obj ("IntroCamera", components: new[] { typeof (Camera), typeof (AnimationCamScript) });

		// The C17 starts 600 units up, and its ramp door clip is given a length of 2 seconds.
		GameObject c17 = Obj ("C17", components: new[] { typeof (BoxCollider), typeof (Animator), typeof (Animation) }).At (0, 600, 0);
		ui.c17Controller = c17.AddComponent<C17Controller> ();
		ui.c17Controller.LocalAnimator = c17.GetComponent<Animator> ();
		ui.c17Controller.RampDoors = c17.GetComponent<Animation> ();
		ui.c17Controller.RampDoors ["RampDoorsOpen"].length = 2;
		ui.flightScript = c17.AddComponent<FlightScript> ();
		ui.flightScript.controls = ui;
		ui.person = Obj ("Person", c17, active: false);
		ui.lookAt = camera.GetComponent<LookAt> ();
		ui.lookAt.target = new[] { c17 };
		ui.heightWarning = Obj ("HeightWarning", ui.UI_InGame, components: typeof (Image)).AddComponent<HeightWarning> ();
		ui.heightWarning.c17 = c17;
		ui.heightWarning.on = Asset<Sprite> ("WarningOn");
		ui.heightWarning.off = Asset<Sprite> ("WarningOff");
		// The three checkpoints stand at (0, 600, 300), (0, 600, 600) and (0, 600, 900).
		// FlightScript counts the objects tagged Checkpoint when it starts and disables each
		// trigger it enters, so each checkpoint counts once.
		for (int i = 1; i <= 3; i++)
			Obj ("Checkpoint" + i, tag: "Checkpoint").Trigger ().At (0, 600, 300 * i);
		Obj ("DropZone", tag: "DropZone").Trigger ().At (0, 0, 1200);
	}

	static void Paraglide ()
	{
		// Here the gameplay camera is active from the start, with its orbit script off and its
		// target set to the paraglider below.
		GameObject camera = Obj ("Camera", components: new[] { typeof (Camera), typeof (OrbitCam_Simple) });
		camera.GetComponent<OrbitCam_Simple> ().enabled = false;
		GameManager manager = LevelUI (camera, false);
		UIControllerPara ui = manager.uiController;

		// The paraglider is tagged Player and starts 700 units up, holding the diver, the glider
		// body and the parachute.
		ui.paraglider = Obj ("Paraglider", tag: "Player", components: new[] { typeof (Rigidbody), typeof (CapsuleCollider), typeof (AudioSource) }).At (0, 700, 0);
		Animator diver = Obj ("Diver", ui.paraglider).AddComponent<Animator> ();
		ui.gliderBody = Obj ("GliderBody", ui.paraglider, components: typeof (Animation));
		ui.parachute = Obj ("Parachute", ui.gliderBody, components: typeof (Animation));
		ParaglideController controller = ui.paraglider.AddComponent<ParaglideController> ();
		controller.heightText = Obj ("HeightText", ui.UI_InGame).AddComponent<Text> ();
		controller.diver = diver;
		controller.gravity = new Vector3 (0, -9.81f, 0);
		controller.speedFactor = 50;
		controller.rotationFactor = 0.2f;
		// The collision script gets the GameManager object, the inactive splash, the camera, the
		// failure text and the diver's Animator.
		ParagliderCollision collision = ui.paraglider.AddComponent<ParagliderCollision> ();
		collision.Game_Manager = manager.gameObject;
		collision.Splash = Obj ("Splash", active: false);
		collision.mainCam = camera;
		collision.levelFailedText = ui.levelFailedText;
		collision.diver = diver;
		collision.fallAudio = Asset<AudioClip> ("Fall");
		collision.splashSound = Asset<AudioClip> ("Splash");
		camera.GetComponent<OrbitCam_Simple> ().target = ui.paraglider.transform;

		Obj ("CheckpointSound", components: typeof (AudioSource));
		string[] modes = { "EasyMode", "MediumMode", "HardMode" };
		// Mode m holds m + 2 checkpoints: easy 2, medium 3 and hard 4. Checkpoint i sits at (0,
		// 600 - 100i, 50i), so HardMode4 is at (0, 200, 200). All three groups are active, so all
		// nine checkpoints exist together.
		for (int m = 0; m < 3; m++) {
			GameObject group = Obj (modes [m]);
			for (int i = 1; i <= m + 2; i++)
				Obj (modes [m] + i, group, "Checkpoint").Trigger ().At (0, 600 - 100 * i, 50 * i);
		}
		Obj ("LandZone", tag: "LandZone", components: typeof (BoxCollider));
		Obj ("Hill", components: typeof (BoxCollider)).At (100, 0, 100);
	}

	static void Lifters ()
	{
		Obj ("Main Camera", tag: "MainCamera", components: typeof (Camera));
		Obj ("BtnTap", components: typeof (AudioSource));
		LifterSelection selection = Obj ("LifterSelection").AddComponent<LifterSelection> ();
		// The panel's rotation tween waits until played. Of the buttons and images, only RightBtn
		// starts active.
		selection.lifterPanel = Obj ("LifterPanel", components: new[] { typeof (Animator), typeof (TweenRotation) });
		selection.lifterPanel.GetComponent<TweenRotation> ().enabled = false;
		selection.rightBtn = Obj ("RightBtn");
		selection.leftBtn = Obj ("LeftBtn", active: false);
		selection.lockImage = Obj ("LockImage", active: false);
		selection.unlockAll = Obj ("UnlockAll", active: false);
		selection.loadingimage = Obj ("LoadingImage", active: false);
	}

	static void Milk ()
	{
		GameObject camera = Obj ("Camera", active: false, components: new[] { typeof (Camera), typeof (LookAt) });
		camera.GetComponent<LookAt> ().target = new GameObject[0];
		GameManager manager = LevelUI (camera, true);
		manager.introCamera = Obj ("CraneRig", components: new[] { typeof (Camera), typeof (AnimationCompleteMethods) });

		GameObject vehicles = Obj ("Vehicles");
		Obj ("Player", vehicles, "Player", components: typeof (CapsuleCollider));
		Obj ("car2", vehicles, components: typeof (Animator)).GetComponent<Animator> ().enabled = false;
		// The man stands at (5, 0, 0) with a kinematic Rigidbody, so physics does not move him.
		GameObject man = Obj ("Man", components: new[] { typeof (Rigidbody), typeof (Animator), typeof (CapsuleCollider), typeof (ManWalk), typeof (ManCollision) }).At (5, 0, 0);
		man.GetComponent<Rigidbody> ().isKinematic = true;
		man.GetComponent<ManCollision> ().canCollide = true;

		// The shop's trigger starts disabled, so MilkManager's OnTriggerEnter cannot fire until
		// the collider is enabled; a vehicle entering then loads the 2 required bottles.
		GameObject shop = Obj ("MilkShop").Trigger ();
		shop.GetComponent<Collider> ().enabled = false;
		shop.AddComponent<MilkManager> ().MilkBottles_Required = 2;
		// The van carries the Vehicle tag that MilkManager checks for, and its gravity is off.
		Obj ("MilkVan", tag: "Vehicle", components: typeof (BoxCollider)).AddComponent<Rigidbody> ().useGravity = false;
		GameObject dropSlider = Obj ("MilkDropSlider", active: false, components: typeof (Slider));
		GameObject fillSlider = Obj ("TankFillSlider", active: false, components: typeof (Image));
		// MilkTank and both customers are trigger boxes with their particle emitter off, and all
		// three share one inactive drop slider and one inactive fill image.
		foreach (string name in new[] { "MilkTank", "Customer1", "Customer2" }) {
			MilkCustomer customer = Obj (name, components: new[] { typeof (MeshRenderer), typeof (ParticleEmitter) }).Trigger ().AddComponent<MilkCustomer> ();
			customer.GetComponent<ParticleEmitter> ().enabled = false;
			customer.MilkDrop_Slider = dropSlider;
			customer.TankFill_Slider = fillSlider;
		}
	}
}
