/*
 * Drives a scud missile: it moves forward each frame, starts homing on its target only after
 * timeBeforeTarget seconds, and removes itself after destroyAfterSeconds. Reaching the ground
 * writes a failure message and gameState 4 into the shared GameStatistics.
 */
using UnityEngine;

public class DAMOCLESMissileScript : MonoBehaviour 
{
	GameStatistics stats;
	public float damping = 6.0f;
	public bool smooth = true;
	public Transform target;
	public float destroyAfterSeconds = 5f;
	private float startTime;
	public float missileSpeed = 1f;
	private float translateAmount;
	public float timeBeforeTarget = 3f;
	
	// Use this for initialization
	void Start () 
	{
		stats = GameStatistics.GetInstance("DAMOCLESMissileScript");
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void LateUpdate () 
	{	
		
		MoveForward();
		
		// Destroy takes effect at frame end, so the homing step below still runs this frame.
		if(Time.time > startTime + destroyAfterSeconds)
			Destroy(gameObject);
		
		// With the defaults the missile flies straight for 3 s, then homes for the remaining 2 s
		// before removal.
		if(startTime + timeBeforeTarget < Time.time && target)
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
		
		
	}
	void MoveForward()
	{
		translateAmount = missileSpeed * Time.deltaTime;
		gameObject.transform.Translate(0, 0, translateAmount);
	}
	
	void OnCollisionEnter(Collision other)
	{
		// The listed tags are ignored and the missile flies on; only unlisted tags destroy it.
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
		else if(other.collider.tag == "DAMOCLES")
		{
			
		}
		else if(other.collider.tag == "ScudMissile")
		{
			
		}	
		else if(other.collider.tag == "MovingEnemyTarget")
		{
			
		}
		else if(other.collider.tag == "Terrain_Ground")
		{
			stats.missionFailMessage = "Mission Failed \n Scuds reached their Target";
			stats.gameState = 4;
		}
		else
		{
			Debug.Log(other.collider.tag);
			Destroy(gameObject);
		}
	}
}
