/*
 * Runs scripted events when something enters this trigger, depending on GameStatistics.level. On
 * level 4, the player plane entering fires a missile at it, clears the control flags, and makes it
 * fall and spin. On level 3, it slows the plane, plays a briefing and lifts democles every frame.
 * On level 7, a Hummer entering activates enemyToBeActive. Once timeBeforeState seconds have
 * passed after a player entry, LateUpdate sets the destroyed primary-target count equal to the
 * total.
 */
using UnityEngine;

public class TriggerHit : MonoBehaviour {
	
	// Use this for initialization
	GameStatistics stats;
	void Start () {
		// Only levels 3 and 4 look up the plane by tag, and those are the branches that use
		// target. On other levels, target keeps its Inspector value.
		stats = GameStatistics.GetInstance("TriggerHit");
		if(stats.level == 3 || stats.level == 4){
			target = GameObject.FindGameObjectWithTag("PlayerPlane").transform;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	int missionState = 1;
	public float timeBeforeState = 1;
	public Rigidbody missile;
	public float missileSpeed = 35;
	public Transform target;
	public Transform launcher;
	public Transform enemy;
	public bool rotateAndCrash = false;
	public GameObject smoke;
	bool sendMissionState = false;
	public float timeCount;
	public GameObject enemyToBeActive;
	bool animateDemocles = false;
	public Transform democles;
	
	void LateUpdate(){
		if(rotateAndCrash){
			if(target != null){
				if(stats.level == 4){ 
					target.transform.Rotate(0.25f,0,-0.15f);
				}
			}
		}
		if(sendMissionState == true){
			// After the delay has passed, this assignment repeats every frame, because
			// sendMissionState is never cleared.
			if(timeCount + timeBeforeState < Time.time){
				if(missionState == 1){
					stats.NumberOfPrimaryTargetsDestroyed = stats.NumberOfPrimaryTargets;
				}
			}
		}
		if(animateDemocles){
			democles.Translate(0,0.05f,0);
		}
	}
	
	
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "PlayerPlane" && stats.level == 4){
			stats.oldJoystick = false;
			stats.oldTilt = false;
			stats.newTiltJoystick = false;
			// The missile starts at the launcher, homes on the plane with damping 20, and is told
			// to ignore collisions with this trigger's collider.
			Rigidbody missileMaterial = (Rigidbody)Instantiate(missile,launcher.transform.position,launcher.transform.rotation);
			missileMaterial.GetComponent<EnemyMissileScript>().target = target;
			missileMaterial.GetComponent<EnemyMissileScript>().missileSpeed = missileSpeed;
			missileMaterial.GetComponent<EnemyMissileScript>().damping = 20;
			Physics.IgnoreCollision(missileMaterial.collider,collider);
			smoke.SetActive(true);
			enemy.GetComponent<MovingEnemyScript_Test>().target = null;
			enemy.GetComponent<TurretTargetingScript>().target = null;
			target.GetComponent<Rigidbody>().useGravity = true;
			target.GetChild(10).gameObject.SetActive(false);
			target.GetChild(12).gameObject.SetActive(false);
			rotateAndCrash = true;
			stats.level4BorderCrossed = true;
			sendMissionState = true;
			missionState = 1;
			timeCount = Time.time;
			stats.oldTilt = false;
			stats.oldJoystick = false;
			stats.newTiltJoystick = false;
		}
		else if(other.tag == "Hummer"){
			if(stats.level == 7){
				enemyToBeActive.SetActive(true);
			}
		}
		else if(other.tag == "PlayerPlane" && stats.level == 3){
			animateDemocles = true;
			sendMissionState = true;
			target.GetComponent<Controls>().speed = 15;
			smoke.GetComponent<Comunicator>().secondaryBreifingSource.Play();
			missionState = 1;
			timeCount = Time.time;
			// On level 3 the wait becomes 3 seconds, so the target count is filled three seconds
			// after entry.
			timeBeforeState = 3;
			
		}
	}
	
}
