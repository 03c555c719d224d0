using UnityEngine;

/// <summary>
/// Advances along its facing until it enters a MovingEnemyTarget trigger. It then stops and fires
/// missiles from alternating launchers while turning toward target.
/// </summary>
public class Helicopter : MonoBehaviour {

	//GameStatistics instance for calling various methods and variables of stats
	private GameStatistics stats;

	//Transform to take care of the orientation
	public Transform target;

	//Smoothen the rotation
	public bool smooth = true;

	//HP of the helicopter
	public float HP = 100;

	//speed of helicopter
	public float enemySpeed = 5;

	//Taking the cylinder prefab
	public Rigidbody hpCylinder;

	//Take the particle death object
	public ParticleSystem deathParticle;

	//a variable to communicate helicopter's destroyed status to GameStatistics
	public bool isPrimary;

	//Amount by which object is translated
	private float translateAmount;

	//Topwings of the helicopter
	public Transform Topwings;

	//missiles
	public bool targetReached = false;

	public Rigidbody Missile;

	public Transform missileTarget;

	public float missileSpeed = 0.2f;

	public float missileDamping = 0.2f;

	public GameObject rightLauncher;
	public GameObject leftLauncher;
	private float rightMissileShotTime;
	private float leftMissileShotTime;

	private bool turn;

	private int count;

	public float damping = 6.0f;

	// Use this for initialization
	void Start () {
		//getting the instance of GameStatistics
		stats = GameStatistics.GetInstance("Helicopter");
	}
	
	// Update is called once per frame
	void Update () {
				

	}//Update ends

	void OnCollisionEnter(Collision other){

		// A contact after the HP is gone (the same step as the killing one) changes nothing.
		if(HP <= 0)
			return;

		//decrease HP by various amounts
		string colliderTag = other.collider.tag;
		// Bullet damage follows the gun upgrade level. At any other level a bullet takes no HP but
		// still shrinks the cylinder. The HP>0 checks stop further damage once HP is gone.
		if((colliderTag == "Plane_Bullet") && HP>0) {
			//Bullet level 1 reduces 5 HP
			if(stats.gunUpdgradeLevel == 1)
			{
				HP =  HP - 5;
			}
			//Bullet level 2 reduces 10 HP
			else if(stats.gunUpdgradeLevel == 2)
			{
				HP =  HP - 10;
			}
			//Bullet level 3 reduces 15 HP
			else if(stats.gunUpdgradeLevel == 3)
			{
				HP =  HP - 15;
			}
			
			//Destroy part of the cylinder
			if(hpCylinder != null){
				// Ten bullet hits shrink the cylinder as far as one missile hit does.
				hpCylinder.gameObject.transform.Translate(0,0,-0.027f);
			}
		}else if(colliderTag == "Plane_Missile" && HP>0){
			//Missile reduces 50HP
			HP =  HP - 50;
			
			//Destroy part of the cylinder
			if(hpCylinder != null){
				hpCylinder.gameObject.transform.Translate(0,0,-0.27f);
			}
		}
		
		//Destory helicopter if its HP reaches 0
		if(HP <= 0)
		{
			GameStatistics staticInstance = GameStatistics.GetInstance("Helicopter");

			//increase number of destroyed secondary targets
			if(isPrimary == false)
			{
				staticInstance.increaseSecondaryKillCount();
			}
			//increase number of destroyed primary targets
			else if(isPrimary == true)
			{
				staticInstance.increasePrimaryKillCount();
			}
							
			//Destory cylinder object
			if(hpCylinder != null){
				Destroy(hpCylinder.gameObject);
			}
			
			//Instaitiate particle death
			if(deathParticle != null){
				deathParticle = Instantiate(deathParticle, this.gameObject.transform.position,this.gameObject.transform.rotation) as ParticleSystem;
			}
				
			// Set true here; this script never clears it.
			if(staticInstance.showTargetDestroyed == false){
				staticInstance.showTargetDestroyed = true;
			}
			
			//Destory helicopter
			Destroy(this.gameObject);
		}//if ends


}//collider func ends

void OnTriggerEnter(Collider other)
{
	if(other.tag=="MovingEnemyTarget"){
	    // Reaching the trigger ends forward movement and enables firing.
	    Physics.IgnoreCollision(other, collider);
	    targetReached = true;
	}
}

//missiles shoot right then left in delay	
void LateUpdate(){

	//Right missile shoot
	if((targetReached) && (rightMissileShotTime+1<Time.time) && turn==false){
		
		//Create instance of missile
		Rigidbody rotMissile = Instantiate(Missile, rightLauncher.transform.position, rightLauncher.transform.rotation) as Rigidbody;
		rotMissile.GetComponent<EnemyMissileScript>().target = missileTarget;
		rotMissile.GetComponent<EnemyMissileScript>().missileSpeed = missileSpeed;
		rotMissile.GetComponent<EnemyMissileScript>().damping = missileDamping;
		
		// Keeps a freshly spawned missile from hitting its own helicopter.
		Physics.IgnoreCollision(rotMissile.collider,collider);
		
		//Increment missile shot time
		leftMissileShotTime = Time.time;
		
		// A right shot stamps leftMissileShotTime, so the left one fires more than a second later,
		// and vice versa.
		turn=true;

	}//if ends
	
	//Left missile shoot
	if( (targetReached) && (leftMissileShotTime+1<Time.time) && turn){

		
		Rigidbody rotMissile = Instantiate(Missile, leftLauncher.transform.position, leftLauncher.transform.rotation) as Rigidbody;
		rotMissile.GetComponent<EnemyMissileScript>().target = missileTarget;
		rotMissile.GetComponent<EnemyMissileScript>().missileSpeed = missileSpeed;
		rotMissile.GetComponent<EnemyMissileScript>().damping = missileDamping;
		
		Physics.IgnoreCollision(rotMissile.collider,collider);
		
		//Missile shot time
		rightMissileShotTime = Time.time;
		
		turn=false;

		//Count number of times a missile is shot
		count = count + 1;		


	}//if ends

	//Rest the cooldown for missile weapon
	if(count==3){
		// After three right-left pairs (six missiles), the next right shot waits until Time.time
		// passes the last shot time plus 11 s, since the check adds one more second.
		rightMissileShotTime = Time.time + 10;
		count = 0;
	}


	//Rotate Top-wings
	if(Topwings != null){
	//rotate topwings
		Topwings.transform.Rotate(0 , 0 , 25);
	}

	if (targetReached==false)
	{
		MoveForward();
	}

	// If no target we are done here
	if(target){
			// Look at and dampen the rotation
		if(smooth)
		{
			Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
			// The Slerp fraction is deltaTime times damping. At 60 fps and damping 6, each frame
			// closes about 10% of the remaining angle.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
		}
		else
		{
			transform.LookAt(target);
		}
	}
	
}//LateUpdate ends

	// Moving helicopter forward	
	void MoveForward(){
		translateAmount = enemySpeed * Time.deltaTime;
		gameObject.transform.Translate(0,0,translateAmount);
	}
	

}//class ends
