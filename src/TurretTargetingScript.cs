/*
 * Turns a turret toward target and fires projectiles from one of five launchers while launch is
 * set. launch follows the player entering and leaving the trigger, except on level 0, where it is
 * set when the target is closer than 200 units. Shots are spaced by fireDelay, and they fire only
 * while activeDelayedFire is false. With delayedFire on, that flag is switched by a timer window
 * of random length. All firing and aiming pause while stats.getPlayerStatus() returns false.
 */
using UnityEngine;

public class TurretTargetingScript : MonoBehaviour {



	public Transform target;
	public float damping = 6.0f;
	public bool smooth = true;
	public GameObject launcher;
	public GameObject launcher_1;
	public GameObject launcher_2;
	public GameObject launcher_3;
	public GameObject launcher_4;
	public int speed = 10;
	public Rigidbody Projectile;
	private float shotTime;
	public float fireDelay = .5f;
	public float timerDelay2 = .12f;
	public bool launch;
	private int rand;
	public float timerDelay;
	public bool activeDelayedFire = true;
	GameStatistics stats;


	void Start () {
		timer = 0;
		
		if(rigidbody){
			rigidbody.freezeRotation = true;
		}
		stats = GameStatistics.GetInstance("TurretTargetingScript");
		if(stats.level != 7){
			// Level 7 keeps target from the Inspector; CalculateDistance and the aiming below need
			// it set.
			target = GameObject.FindGameObjectWithTag("PlayerPlane").transform;
		}
	}
	void Update () {
	}
	void OnTriggerExit(Collider other){
		if(other.tag == "PlayerPlane"){
			launch = false;
		}
	}
	void OnTriggerEnter(Collider other){
		if(other.tag == "PlayerPlane"){
			launch = true;
		}
	}
	public float timer;
	public bool delayedFire = false;
	
	void LateUpdate ()
	{
		if(stats.level == 0){
			if(CalculateDistance() < 200){
				launch = true;
			}
			else{
				launch = false;
			}
		}
		
		if(delayedFire){
			// The fire window opens when timer passes timerDelay and closes when it passes
			// timerDelay2. Then timer resets and both limits are drawn again.
			if(timer > timerDelay){
				activeDelayedFire = false;
				if(timer > timerDelay2){
					timer = 0;
					activeDelayedFire = true;
					// timerDelay falls in 0.01 to 0.1, and timerDelay2 lies at least 0.02 above it
					// but no higher than 0.2. For example, 0.05 and 0.12 give about 50 frames
					// without shots, then about 70 frames of firing.
					timerDelay = Random.Range(0.01f,0.1f);
					timerDelay2 = Random.Range(timerDelay + 0.02f,0.2f);
				}
			}
			// timer grows by a fixed 0.001 per frame rather than by elapsed time, so the window
			// length depends on frame rate.
			timer = timer + 0.001f;
		}
		
		
		
		
		
		
		if(stats.getPlayerStatus()){// Checking whether player is alive or not
		
			if(launch){
			// Integer Random.Range excludes its upper bound, so rand is 1 to 5 and one launcher
			// branch always matches. The roll happens every frame, but only a shot updates
			// shotTime.
			rand = Random.Range(1,6);
			if(activeDelayedFire == false){
				if(shotTime + fireDelay < Time.time){
					
					if(rand == 1){
						Rigidbody temp = (Rigidbody)Instantiate(Projectile, launcher.transform.position,launcher.transform.rotation);
						temp.velocity = launcher.transform.TransformDirection(Vector3.forward*speed);
						shotTime = Time.time;
						Physics.IgnoreCollision(temp.collider,collider);
						
					}
					else if(rand == 2){
						Rigidbody temp = (Rigidbody)Instantiate(Projectile, launcher_1.transform.position,launcher_1.transform.rotation);
						temp.velocity = launcher_1.transform.TransformDirection(Vector3.forward*speed);
						shotTime = Time.time;
						Physics.IgnoreCollision(temp.collider,collider);
					}
					else if(rand == 3){
						Rigidbody temp = (Rigidbody)Instantiate(Projectile, launcher_2.transform.position,launcher_2.transform.rotation);
						temp.velocity = launcher_2.transform.TransformDirection(Vector3.forward*speed);
						shotTime = Time.time;
						Physics.IgnoreCollision(temp.collider,collider);
							
					}
					else if(rand == 4){
						Rigidbody temp = (Rigidbody)Instantiate(Projectile, launcher_3.transform.position,launcher_3.transform.rotation);
						temp.velocity = launcher_3.transform.TransformDirection(Vector3.forward*speed);
						shotTime = Time.time;
						Physics.IgnoreCollision(temp.collider,collider);
					}
					else if(rand == 5){
						Rigidbody temp = (Rigidbody)Instantiate(Projectile, launcher_4.transform.position,launcher_4.transform.rotation);
						temp.velocity = launcher_4.transform.TransformDirection(Vector3.forward*speed);
						shotTime = Time.time;
						Physics.IgnoreCollision(temp.collider,collider);
					}
					
				}
			}
		}
		else{
			launch = false;
		}
		
		if(target) 
		{
			if (smooth)
			{
				// Look at and dampen the rotation
				Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
				// Slerp covers deltaTime × damping of the remaining angle each frame. At damping 6
				// and 60 fps, that is a tenth per frame.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
			else
			{
				// Just lookat
				transform.LookAt(target);
			}
		}
		}
	}
	public float CalculateDistance(){
		return (target.position - transform.position).magnitude;
	}
}
