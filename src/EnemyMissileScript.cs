/*
 * Flies an enemy missile forward and homes on its target until the target lies within 90 degrees
 * of the backArrow child's heading; from then on it flies straight. In level 0 it plays a one-time
 * warning beep and spawns an incoming message within 70 units, using the shared isBeeping flag so
 * only one missile beeps at a time. Any collision outside the ignored tags spawns an explosion
 * facing the main camera and destroys the missile.
 */
using UnityEngine;

public class EnemyMissileScript : MonoBehaviour 
{
	public float damping = 6.0f;
	public bool smooth = true;
	public Transform target;
	public float destroyAfterSeconds = 5f;
	private float startTime;
	public float missileSpeed = 1f;
	private float transAmount;
	public GameObject explosion;

	public AudioClip beep;
	private AudioSource beepSource;

	private bool isPlayed;

	private GameStatistics stats;
	public Transform locator;
	public Transform backArrow;

	private float  playStartTime;

	private bool done;
	public GameObject incomingMessage;
	
	// Use this for initialization
	void Start () 
	{
		stats = GameStatistics.GetInstance("EnemyMissileScript");
		if(beep != null)
		{
			if(stats.level == 0 || stats.level == 13)
			{
				beepSource = gameObject.AddComponent<AudioSource>();
				beepSource.clip = beep;
				beepSource.loop = false;
				beepSource.volume = 0.7f;
				beepSource.playOnAwake = false;
				beepSource.pitch = 3f;
			}

		}

		// Children are taken by index: backArrow is child 0 and locator is child 1.
		if(transform.GetChild(0) != null)
			backArrow = transform.GetChild(0);
		
		if(transform.GetChild(1) != null)
			locator = transform.GetChild(1);
		
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void LateUpdate () 
	{	
		
		if(stats.level == 0 &&  CalculateDistance() < 70f && !isPlayed && !stats.isBeeping)
		{
			incomingMessage = Instantiate(incomingMessage) as GameObject;
			if(beepSource != null)
				beepSource.PlayOneShot(beep);

			isPlayed = true;
			stats.isBeeping = true;
			playStartTime = Time.timeSinceLevelLoad;
		}

		
		// 1.044 s after the beep starts, the shared flag is released so another missile can beep.
		if(stats.level ==0 && playStartTime + 1.044f  < Time.timeSinceLevelLoad && !done)
		{
			stats.isBeeping = false;
			done = true;
		}

		transAmount = missileSpeed * Time.deltaTime;
		transform.Translate(0,0,transAmount);
		if(Time.time > startTime + destroyAfterSeconds)
			Destroy(gameObject);
		
		if(target)
		{
			if(smooth)
			{
				Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
			else if(target != null){
				transform.LookAt(target);
			}
		}
		
			
		if(target != null && locator != null && locator != null)
		{
			locator.LookAt(target);
			// DeltaAngle gives the signed shortest difference in degrees, from -180 to 180. For
			// example, backArrow yaw 180 and locator yaw 200 give 20, inside the open range (-90,
			// 90), so the target is dropped; locator yaw 10 gives -170 and homing continues.
			if(Mathf.DeltaAngle(backArrow.eulerAngles.y, locator.eulerAngles.y) > -90f)
			{
				if(Mathf.DeltaAngle(backArrow.eulerAngles.y, locator.eulerAngles.y) < 90f)
				{
					target = null;
				}
				else
				{
					
				}
			}
		}
		

		if(stats.isMissionStateConfirmed)
		{
			if(beepSource != null)
				beepSource.volume = 0;
			if(incomingMessage != null)
				incomingMessage.gameObject.SetActive(false);
		}

		if(!stats.IsPlayerAlive)
		{
			if(beepSource != null)
				beepSource.volume = 0;

			if(incomingMessage != null)
				Destroy(incomingMessage);
		}
	}
	
	void OnCollisionEnter(Collision other)
	{
		if(other.collider.tag == "Turret_Trigger")
		{
			
		}
		else if(other.collider.tag == "BorderTrigger")
		{
			
		}
		else if(other.collider.tag == "Void")
		{
			
		}
		else if(other.collider.tag == "DropZone")
		{
			
		}
		else if(other.collider.tag == "MovingEnemyTarget")
		{
			
		}
		else
		{
			// Stopping a beep that is still playing frees isBeeping for other missiles.
			if(beepSource != null && beepSource.isPlaying)
			{
				beepSource.Stop();
				stats.isBeeping = false;
			}
			explosion = Instantiate(explosion, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
			
			GameObject player = GameObject.FindGameObjectWithTag("MainCamera");
			if(player != null)
				explosion.GetComponent<SmoothLookAt>().target = player.transform;
			Destroy(gameObject);
		}
	}

	public float CalculateDistance()
	{
		if(target != null && transform != null)
		{
			// With no target the method returns 0, which passes the under-70 check in LateUpdate.
			return (target.position - transform.position).magnitude;
		}
		else return 0f;
	}
}
