/*
 * Drives the arena scenes through GameTest. Each test calls Arena to set the mode and
 * LevelSelected, load scene 1 and wait. It then acts through HeroUIController calls, Hit contacts,
 * AIEnemyHit.Attack and Wait, and reads the outcome from components, animator flags, PlayerPrefs
 * and static counters. A hit changes nothing unless a swing is running, so most tests first press
 * Attack1Down or call Attack and wait 0.05 s. A later Arena call in the same test reloads the
 * scene, so the asserts after it see the new level.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Mode = GeneratePrisoners.GameLevel;

public class ArenaTests : GameTest
{
	/// <summary>
	/// Followers lists guards in the order this returns them, so the expected arrays depend on that
	/// order.
	/// </summary>
	static GameObject[] Tagged (string tag) { return GameObject.FindGameObjectsWithTag (tag); }

	/// <summary>How many prisoners follow each guard, in the guards' order.</summary>
	static int[] Followers ()
	{
		// For each guard, counts the prisoners whose NavAgentMove.FollowObject is that very
		// object; a prisoner chasing the player or nothing counts for no guard.
		return Tagged ("Police").Select (g => Tagged ("Prisoner").Count (p => p.GetComponent<NavAgentMove> ().FollowObject == g)).ToArray ();
	}

	[Fact]
	public void ArenaSetsUpTheLevelWithCountRadarAndPrisoner ()
	{
		Arena (Mode.Easy, 1);
		Assert.Equal ("0 / 1", Get<Text> ("PrisonerCount").text);
		Assert.False (Obj ("WeaponBtn").activeSelf);
		Assert.False (Obj ("Hint").activeSelf);
		Assert.Equal ("EasyLevel", Get<Animator> ("Player").runtimeAnimatorController.name);
		GameObject prisoner = Obj ("Prisoner(Clone)");
		Assert.Equal (new Vector3 (10, 0, 20), prisoner.transform.position);
		// The radar blip is attached after the prisoner's own children, so it is the last child.
		Assert.Equal ("RadarBlip(Clone)", prisoner.transform.GetChild (prisoner.transform.childCount - 1).name);
		Assert.True (prisoner.GetComponent<NavAgentMove> ().enabled);
		// An Easy prisoner waits 3 s between swings; Medium lowers this to 2.5.
		Assert.Equal (3, prisoner.GetComponent<AIEnemyHit> ().attackCoolDown);
		// Any of these four speeds passes.
		Assert.Contains (prisoner.GetComponent<NavMeshAgent> ().speed, new[] { 2f, 3, 4, 5 });
		Assert.True (Get<AudioSource> ("Buzzer").isPlaying);
	}

	[Fact]
	public void GuardsAreFollowedOneEachWhenEqualInTurnWhenMoreAndAllByOne ()
	{
		// Level 7 gives four guards with one follower each. Level 12 gives five guards, where the
		// first two take four followers each and the rest none. Level 5 gives one guard with two.
		// Level 3 has no guard, and its three prisoners stand still.
		Arena (Mode.Easy, 7, 15.2f);
		Assert.Equal (new[] { 1, 1, 1, 1 }, Followers ());
		Arena (Mode.Easy, 12, 15.2f);
		Assert.Equal (new[] { 4, 4, 0, 0, 0 }, Followers ());
		Arena (Mode.Easy, 5, 15.2f);
		Assert.Equal (new[] { 2 }, Followers ());
		Arena (Mode.Easy, 3, 15.2f);
		Assert.Empty (Tagged ("Police"));
		Assert.Equal (3, Tagged ("Prisoner").Length);
		Assert.All (Tagged ("Prisoner"), p => Assert.False (p.GetComponent<NavAgentMove> ().enabled));
	}

	[Fact]
	public void ModesArmThePlayerAndShowTheHintInTheFirstLevels ()
	{
		// Medium level 2 shows the hint and arms the player with Weapon2, while Holster2 stays
		// drawn. The gangster swings every 2 s here and every 1.5 s on Hard.
		Arena (Mode.Medium, 2);
		Assert.True (Obj ("Hint").activeSelf);
		Assert.True (Obj ("WeaponBtn").activeSelf);
		Assert.Same (Obj ("Weapon2"), Get<HeroCtrl> ("Player").weapons.sword_Hand);
		Assert.True (Flag ("Player", "Sword") && Obj ("Weapon2").activeSelf);
		Assert.True (Get<MeshRenderer> ("Holster2").enabled);
		Assert.Equal (2.5f, Get<AIEnemyHit> ("Prisoner(Clone)").attackCoolDown);
		Assert.Equal (2, Get<AIEnemyHit> ("Gangster").attackCoolDown);

		Arena (Mode.Hard, 3);
		Assert.False (Obj ("Hint").activeSelf);
		Assert.Same (Obj ("Weapon3"), Get<ActiveWeapon> ("Player").BatWeapon);
		Assert.Equal (1.5f, Get<AIEnemyHit> ("Gangster").attackCoolDown);
	}

	[Fact]
	public void OnlyHardLevelsTenToFifteenArmThePrisonersWithBats ()
	{
		// Hard 10 arms the prisoner with PrisonerBat and turns off its left-hand collider. Hard 9
		// and Medium 10 leave it bare-handed, so both the level bound and the mode are checked.
		Arena (Mode.Hard, 10);
		Assert.True (Flag ("Prisoner(Clone)", "Sword"));
		Assert.True (Obj ("PrisonerBat").activeSelf);
		Assert.False (Get<Collider> ("PrisonerHandL").enabled);
		Arena (Mode.Hard, 9);
		Assert.False (Flag ("Prisoner(Clone)", "Sword"));
		Arena (Mode.Medium, 10);
		Assert.False (Flag ("Prisoner(Clone)", "Sword"));
	}

	[Fact]
	public void LevelEightBringsTheGangsterAfterThePlayer ()
	{
		// Level 8 wakes the gangster at speed 6 with its own blip, and a second later it is below
		// z = 30. Level 7 keeps it hidden.
		Arena (Mode.Easy, 8);
		GameObject gangster = Obj ("Gangster");
		Assert.True (gangster.activeSelf);
		Assert.Equal (6, gangster.GetComponent<NavMeshAgent> ().speed);
		Assert.Equal ("RadarBlip(Clone)", gangster.transform.GetChild (gangster.transform.childCount - 1).name);
		Wait (1);
		Assert.True (gangster.transform.position.z < 30);
		Arena (Mode.Easy, 7);
		Assert.False (Obj ("Gangster").activeSelf);
	}

	[Fact]
	public void HeroButtonsSetTheControllerFlagsAndTheWeaponButtonTogglesTheWeapon ()
	{
		Arena (Mode.Medium, 1);
		// Each triple is a press, the animator flag it sets and the release that clears it.
		// AttackWeaponDown drives the same Attack1 flag as the plain attack.
		foreach (string[] press in new[] { new[] { "Attack1Down", "Attack1", "Attack1Up" }, new[] { "AttackWeaponDown", "Attack1", "AttackWeaponUp" }, new[] { "JumpBtnPressed", "Jump", "JumpBtnUp" }, new[] { "InteractDown", "Interact", "InteractUp" } }) {
			Call ("HeroUIController", press [0]);
			Assert.True (Flag ("Player", press [1]));
			Call ("HeroUIController", press [2]);
			Assert.False (Flag ("Player", press [1]));
		}
		// The release after the toggle leaves Sneak on.
		Call ("HeroUIController", "SneakToggle");
		Call ("HeroUIController", "sneakUp");
		Assert.True (Flag ("Player", "Sneak"));
		Call ("HeroUIController", "ShieldBtnDown");
		Assert.True (Flag ("Player", "isBlocking") && Get<ActiveWeapon> ("Player").isShieldActive);
		Call ("HeroUIController", "ShieldBtnUp");
		Assert.False (Get<ActiveWeapon> ("Player").isShieldActive);

		// With the sword out, the attack button shows the bat sprite, the left hand's collider is
		// off and Weapon2's is on. The weapon toggle swaps all of these to the punch setup and
		// holsters the sword.
		Wait (0.1f);
		Assert.Equal ("Bat", Get<Image> ("AttackBtn").overrideSprite.name);
		Assert.False (Get<Collider> ("PlayerHandL").enabled);
		Assert.True (Get<Collider> ("Weapon2").enabled);
		Call ("HeroUIController", "ChangePlayerWeaponState");
		Wait (0.1f);
		Assert.False (Flag ("Player", "Sword"));
		Assert.False (Obj ("Weapon2").activeSelf);
		Assert.True (Obj ("Holster2").activeSelf);
		Assert.Equal ("Punch", Get<Image> ("AttackBtn").overrideSprite.name);
		Assert.True (Get<Collider> ("PlayerHandL").enabled && Get<WeaponHit> ("PlayerHandL").enabled);
		Call ("HeroUIController", "WeaponTogDown");
		Assert.True (Flag ("Player", "Sword") && Obj ("Weapon2").activeSelf);
	}

	[Fact]
	public void HitsDamageBySideAndWeaponOnlyMidAttackAndNotThroughTheShield ()
	{
		// With no attack running, the hit leaves the bar full.
		Arena (Mode.Easy, 1);
		Hit ("PlayerHandR", "Prisoner(Clone)");
		Assert.Equal (1, Obj ("PrisonerBar").transform.localScale.y);
		// The swing is now under way, so the hit lands. The bar drops to 1 − 30/50 = 0.4, the
		// prisoner turns on the player, blood spawns and ParticleList plays.
		Call ("HeroUIController", "Attack1Down");
		Wait (0.05f);
		Hit ("PlayerHandR", "Prisoner(Clone)");
		Assert.Equal (1 - 30f / 50, Obj ("PrisonerBar").transform.localScale.y, 4);
		Assert.Same (Obj ("Player"), Get<NavAgentMove> ("Prisoner(Clone)").FollowObject);
		Assert.NotNull (Obj ("BloodParticle(Clone)"));
		Assert.True (Get<AudioSource> ("ParticleList").isPlaying);

		// A prisoner's hand takes 0.1 from the player's slider, and with the shield up the same
		// hit takes nothing.
		Get<AIEnemyHit> ("Prisoner(Clone)").Attack ();
		Wait (0.05f);
		Hit ("PrisonerHandL", "Player");
		Assert.Equal (0.9f, Get<Slider> ("PlayerHealth").value, 4);
		Call ("HeroUIController", "ShieldBtnDown");
		Hit ("PrisonerHandL", "Player");
		Assert.Equal (0.9f, Get<Slider> ("PlayerHealth").value, 4);

		// On Hard 10 the prisoner's bat takes 0.2 from a full slider, twice the hand. The player's
		// bat leaves the prisoner's bar at 1 − 40/140 ≈ 0.714.
		Arena (Mode.Hard, 10);
		Get<AIEnemyHit> ("Prisoner(Clone)").Attack ();
		Call ("HeroUIController", "Attack1Down");
		Wait (0.05f);
		Hit ("PrisonerBat", "Player");
		Assert.Equal (0.8f, Get<Slider> ("PlayerHealth").value, 4);
		Hit ("Weapon3", "Prisoner(Clone)");
		Assert.Equal (1 - 40f / 140, Obj ("PrisonerBar").transform.localScale.y, 4);
	}

	[Fact]
	public void APrisonerDiesOnlyOnTheHitAfterItsBarIsEmpty ()
	{
		// The first hit leaves 0.4 and the second would reach −0.2, but the bar rests at 0 and the
		// prisoner still lives. Death comes only with the third hit, on an empty bar.
		Arena (Mode.Easy, 1);
		Call ("HeroUIController", "Attack1Down");
		Wait (0.05f);
		Hit ("PlayerHandR", "Prisoner(Clone)");
		Hit ("PlayerHandR", "Prisoner(Clone)");
		Assert.Equal (0, Obj ("PrisonerBar").transform.localScale.y);
		Assert.False (Get<HealthScript> ("Prisoner(Clone)").isDead);
		Hit ("PlayerHandR", "Prisoner(Clone)");
		Assert.True (Get<HealthScript> ("Prisoner(Clone)").isDead);
	}

	[Fact]
	public void AHitGuardChasesAPrisonerAttackerButNotThePlayer ()
	{
		// Level 5 has a single guard. The player's hit leaves it idle, while a prisoner's hit sets
		// it chasing that prisoner.
		Arena (Mode.Easy, 5);
		GameObject guard = Tagged ("Police") [0];
		Call ("HeroUIController", "Attack1Down");
		Wait (0.05f);
		Hit ("PlayerHandL", guard.name);
		Assert.False (guard.GetComponent<NavAgentMove> ().enabled);
		Get<AIEnemyHit> ("Prisoner(Clone)").Attack ();
		Wait (0.05f);
		Hit ("PrisonerHandL", guard.name);
		Assert.True (guard.GetComponent<NavAgentMove> ().enabled);
		Assert.Same (Obj ("Prisoner(Clone)"), guard.GetComponent<NavAgentMove> ().FollowObject);
		Assert.True (Flag (guard.name, "GettingHit"));
	}

	[Fact]
	public void AnAgentThatReachesTheGangsterTurnsOnThePlayer ()
	{
		// Putting the gangster on its follower makes them meet within one frame, and the follower
		// then retargets the player.
		Arena (Mode.Easy, 8);
		NavAgentMove prisoner = Get<NavAgentMove> ("Prisoner(Clone)");
		prisoner.FollowObject = Obj ("Gangster");
		Obj ("Gangster").transform.position = prisoner.transform.position;
		Wait (Host.Frame);
		Assert.Same (Obj ("Player"), prisoner.FollowObject);
	}

	[Fact]
	public void FromLevelThreeTheFirstHitWakesEveryPrisoner ()
	{
		// The first hit wakes all three prisoners together after a delay. They are still idle 1.9
		// s after the hit and all moving by 2.1 s.
		Arena (Mode.Easy, 3, 15.2f);
		Call ("HeroUIController", "Attack1Down");
		Wait (0.05f);
		Hit ("PlayerHandL", "Prisoner(Clone)");
		Wait (1.9f);
		Assert.All (Tagged ("Prisoner"), p => Assert.False (p.GetComponent<NavAgentMove> ().enabled));
		Wait (0.2f);
		Assert.All (Tagged ("Prisoner"), p => Assert.True (p.GetComponent<NavAgentMove> ().enabled));
	}

	[Fact]
	public void TheLastPrisonerDownWinsTheLevelAndTheUnlockOnlyRises ()
	{
		// The unlock starts at 2, so winning level 2 raises it to 3. The second half starts it at
		// 5 and wins level 1, and the value stays 5.
		PlayerPrefs.SetInt ("Easy", 2);
		Arena (Mode.Easy, 2, 15.2f);
		Call ("HeroUIController", "Attack1Down");
		Wait (0.05f);
		for (int p = 1; p <= 2; p++) {
			// Three hits down each prisoner. The 3.1 s wait gives each death time to be counted,
			// since LevelEightNeedsTheGangsterDownToo reads the counter after the same wait.
			for (int i = 0; i < 3; i++) Hit ("PlayerHandR", "Prisoner(Clone)[" + p + "]");
			Wait (3.1f);
		}
		Assert.Equal ("2 / 3", Get<Text> ("PrisonerCount").text);
		Assert.Equal (1f, Time.timeScale);
		// The last death starts the ending at once: time runs at 0.3, the gameplay UI hides and
		// EndCam takes over. The success panel, 3 / 3 and the raised unlock come 10.1 s later,
		// with the death counter back at 0.
		for (int i = 0; i < 3; i++) Hit ("PlayerHandR", "Prisoner(Clone)[3]");
		Assert.Equal (0.3f, Time.timeScale);
		Assert.False (Obj ("GameplayUI").activeSelf);
		Assert.True (Obj ("EndCam").activeSelf);
		Wait (10.1f);
		Assert.True (Obj ("LevelSuccess").activeSelf);
		Assert.Equal ("3 / 3", Get<Text> ("PrisonerCount").text);
		Assert.Equal (3, PlayerPrefs.GetInt ("Easy"));
		Assert.Equal (0, HealthScript.prisonerDeathCount);
		Assert.False (Get<Animator> ("Player").enabled);

		PlayerPrefs.SetInt ("Easy", 5);
		Arena (Mode.Easy, 1);
		Call ("HeroUIController", "Attack1Down");
		Wait (0.05f);
		for (int i = 0; i < 3; i++) Hit ("PlayerHandR", "Prisoner(Clone)");
		Wait (10.1f);
		Assert.True (Obj ("LevelSuccess").activeSelf);
		Assert.Equal (5, PlayerPrefs.GetInt ("Easy"));
	}

	[Fact]
	public void LevelEightNeedsTheGangsterDownToo ()
	{
		// With the prisoner dead and counted, time still runs at 1 and no success shows until the
		// gangster is also down.
		Arena (Mode.Easy, 8);
		Call ("HeroUIController", "Attack1Down");
		Wait (0.05f);
		for (int i = 0; i < 6; i++) Hit ("PlayerHandR", "Prisoner(Clone)");
		Assert.True (Get<HealthScript> ("Prisoner(Clone)").isDead);
		Wait (3.1f);
		Assert.Equal (1, HealthScript.prisonerDeathCount);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (Obj ("LevelSuccess").activeSelf);
		for (int i = 0; i < 6; i++) Hit ("PlayerHandR", "Gangster");
		Wait (10.1f);
		Assert.True (Obj ("LevelSuccess").activeSelf);
	}

	[Fact]
	public void ThePlayerDownFailsTheLevel ()
	{
		// At 0.1 a hit, ten hits empty the slider without killing. As with prisoners, death comes
		// on the next hit.
		Arena (Mode.Easy, 1);
		Get<AIEnemyHit> ("Prisoner(Clone)").Attack ();
		Wait (0.05f);
		for (int i = 0; i < 10; i++) Hit ("PrisonerHandL", "Player");
		Assert.False (Get<HealthScript> ("Player").isDead);
		Hit ("PrisonerHandL", "Player");
		Assert.True (Get<HealthScript> ("Player").isDead);
		Wait (10.1f);
		Assert.True (Obj ("LevelFail").activeSelf);
		Assert.False (Obj ("LevelSuccess").activeSelf);
		Assert.False (Get<AIEnemyHit> ("Prisoner(Clone)").enabled);
	}

	[Fact]
	public void PrisonersSwingOncePerCooldownNotWhenDisabledAndCloseInToAttack ()
	{
		// Attack raises Attack1 for less than 0.6 s, and a second call within the 3 s cooldown
		// does nothing. After the cooldown, a disabled component still does not swing.
		Arena (Mode.Easy, 1);
		GameObject prisoner = Obj ("Prisoner(Clone)");
		AIEnemyHit enemy = prisoner.GetComponent<AIEnemyHit> ();
		enemy.Attack ();
		Assert.True (Flag (prisoner.name, "Attack1"));
		Wait (0.6f);
		Assert.False (Flag (prisoner.name, "Attack1"));
		enemy.Attack ();
		Assert.False (Flag (prisoner.name, "Attack1"));
		Wait (2.5f);
		enemy.enabled = false;
		enemy.Attack ();
		Assert.False (Flag (prisoner.name, "Attack1"));
		enemy.enabled = true;
		enemy.Attack ();
		Assert.True (Flag (prisoner.name, "Attack1"));

		// Sent after the player, the prisoner closes to within 2 units of the origin and stops.
		// Polling every frame catches the short Attack1 flag of the swing it then starts by
		// itself.
		prisoner.GetComponent<NavAgentMove> ().FollowObject = Obj ("Player");
		Wait (12);
		Assert.True (Vector3.Distance (prisoner.transform.position, Vector3.zero) <= 2);
		Assert.Equal (Vector3.zero, prisoner.GetComponent<NavMeshAgent> ().velocity);
		bool swung = false;
		for (int i = 0; i < 95; i++, Wait (Host.Frame)) swung |= Flag (prisoner.name, "Attack1");
		Assert.True (swung);
	}

	[Fact]
	public void AStillPrisonerIdlesUntilItMoves ()
	{
		// After 11 s without moving, exactly one of RandomIdle1 to RandomIdle4 is set. Once
		// NavAgentMove runs, all four clear and RandomIdleAnim turns off.
		Arena (Mode.Easy, 3, 10.5f);
		GameObject prisoner = Tagged ("Prisoner") [0];
		Wait (11);
		Assert.Single (Enumerable.Range (1, 4), i => prisoner.GetComponent<Animator> ().GetBool ("RandomIdle" + i));
		prisoner.GetComponent<NavAgentMove> ().enabled = true;
		Wait (0.1f);
		Assert.DoesNotContain (Enumerable.Range (1, 4), i => prisoner.GetComponent<Animator> ().GetBool ("RandomIdle" + i));
		Assert.False (prisoner.GetComponent<RandomIdleAnim> ().enabled);
	}

	[Fact]
	public void TheMenuPlayerWalksWhereTheScreenIsClicked ()
	{
		// The click at 3, 4 becomes the ground point (3, 0, 4). Three seconds later the menu
		// player has stopped 0.9 to 1.01 units short of it.
		Run ("wait 0.1", "click 3 4", "wait 3");
		Assert.InRange (Vector3.Distance (Obj ("MenuPlayer").transform.position, new Vector3 (3, 0, 4)), 0.9f, 1.01f);
		Assert.Equal (Vector3.zero, Get<NavMeshAgent> ("MenuPlayer").velocity);
	}
}
