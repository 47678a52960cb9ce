/*
 * Deals damage when this weapon or hand trigger touches another character. Start fixes the damage
 * from the root's tag and hasBat: 20 or 10 for prisoners, 40 or 30 for the player. OnTriggerEnter
 * damages a Player or Prisoner through its HealthScript only while the attacker's IsHittingScript
 * reports an attack, and on prisoners also spawns effects and a sound from the ParticleList
 * object; other animated objects only play a short hit reaction.
 */
using UnityEngine;
using System.Collections;

public class WeaponHit : MonoBehaviour
{
	AIEnemyHit parentHit;
	public bool hasBat;

	float healthDecValue;

	GameObject _particleList;

	public GameObject[] particlesList;

	// Use this for initialization
	void Start ()
	{
		_particleList = GameObject.Find ("ParticleList");
		// A root with any other tag keeps a damage of 0.
		if (gameObject.transform.root.tag == "Prisoner") {
			parentHit = GetComponentInParent<AIEnemyHit> ();
			if (hasBat) {
				healthDecValue = 20f;
			} else {
				healthDecValue = 10f;
			}
		} else if (gameObject.transform.root.tag == "Player") {
			if (hasBat) {
				healthDecValue = 40f;
			} else {
				healthDecValue = 30f;
			}
		}
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider CollisionObject)
	{
		if (CollisionObject.gameObject != gameObject.transform.root.gameObject) {//The collided object must not be the one the weapon is attached to
			if (gameObject.transform.root.tag != CollisionObject.transform.root.tag) {//Characters with the same root tag do not hit each other
				if (CollisionObject.gameObject.tag == "Player") {
					// A player with isShieldActive set takes no damage.
					if (!CollisionObject.gameObject.GetComponent<ActiveWeapon> ().isShieldActive) {
						print (CollisionObject.name + healthDecValue);
						// Contact counts only while the attacker's Animator has Attack1 set, so
						// touching without attacking does nothing.
						if (gameObject.transform.root.GetComponent<IsHittingScript> ().isHitting) {
							if (!CollisionObject.GetComponent<HealthScript> ().isDead) {
								CollisionObject.gameObject.GetComponent<HealthScript> ().DecreaseHealth (healthDecValue);
							}
						}
					}
				} else if (CollisionObject.gameObject.tag == "Prisoner") {
					print (CollisionObject.name + healthDecValue);
					if (gameObject.transform.root.GetComponent<IsHittingScript> ().isHitting) {
						if (!CollisionObject.GetComponent<HealthScript> ().isDead) {
							//When the Player hits a character, that character starts following the Player
							if (CollisionObject.GetComponent<NavAgentMove> () && gameObject.transform.root.tag == "Player") {
								CollisionObject.GetComponent<NavAgentMove> ().FollowObject = gameObject.transform.root.gameObject;
							}
							CollisionObject.gameObject.GetComponent<HealthScript> ().DecreaseHealth (healthDecValue);
						}
						// Effects and sound play on every attacking contact with a prisoner, even
						// one already dead.
						GettingHitEffect (CollisionObject);
					}
				}else if (CollisionObject.GetComponent<Animator> ())  {
					// An object with PolicePrefatHit also starts chasing the attacker's root,
					// unless that root is the player.
					if (CollisionObject.GetComponent<PolicePrefatHit> ()) {
						CollisionObject.GetComponent<PolicePrefatHit> ().StartHit (gameObject.transform.root.gameObject);
					}
					CollisionObject.GetComponent<Animator> ().SetBool ("GettingHit", true); //As it will hit getting hit anim will be played
					StartCoroutine (StopHit (CollisionObject.gameObject));
				}
			}
		}
	}

	IEnumerator StopHit (GameObject GO)
	{
		yield return new WaitForSeconds (0.7f);
		GO.GetComponent<Animator> ().SetBool ("GettingHit", false);
	}

	void GettingHitEffect (Collider col)
	{
		Vector3 pos = new Vector3 (col.transform.position.x, col.transform.position.y + 3f, col.transform.position.z);
		// Random.Range(0, 9) picks one of the first nine entries, so particlesList needs at least
		// nine items.
		GameObject particle = _particleList.GetComponent<AssignPArticleList> ().particlesList [Random.Range (0, 9)] .gameObject ;
		GameObject bloodPatricle = _particleList.GetComponent<AssignPArticleList> ().bloodParticle;
		GameObject particle2 = Instantiate (particle, pos, col.transform.rotation) as GameObject;
		GameObject particle3 = Instantiate (bloodPatricle, pos, col.transform.rotation) as GameObject;
		// Chooses soundList index 0 to 2 and plays it through the one shared HitSound source.
		_particleList.GetComponent<AssignPArticleList> ().HitSound.clip = _particleList.GetComponent<AssignPArticleList> ().soundList [Random.Range (0, 3)];
		_particleList.GetComponent<AssignPArticleList> ().HitSound.Play ();
		// Both spawned effects are destroyed after 3 seconds.
		Destroy (particle2, 3f);
		Destroy (particle3, 3f);
	}
}
