/*
 * Drives an enemy vehicle toward its target and arms the turret script in its children at start.
 * It takes damage from player bullets and missiles until it is destroyed and counted in the shared
 * statistics.
 */
using UnityEngine;

public class EnemyCarScript : MonoBehaviour 
{
	GameStatistics stats;
	public float damping = 1f;
	public bool smooth = false;
	public float enemySpeed = 1f;
	public Transform target;
	private float translateAmount;
	public GameObject deathParticle;
	public int HP = 100;
	
	// Use this for initialization
	void Start () 
	{
		stats = GameStatistics.GetInstance("EnemyCarScript");
		gameObject.GetComponentInChildren<TurretTargetingScript>().launch = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void LateUpdate () 
	{
		// Deactivating does not end this call, so the car still moves this frame.
		if(stats.gameState == 4)
		{
			gameObject.SetActive(false);
		}

		MoveForward();
		if(target)
		{
			if(smooth)
			{
				Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
			else
				transform.LookAt(target);
		}
	}

	void OnCollisionEnter(Collision other)
	{
		if(other.collider.tag == "Plane_Bullet")
		{
			// Bullet damage depends on the gun level: 5, 10 or 15, and none for other levels. From
			// 100 HP that is 20, 10 or 7 hits, while one missile is enough.
			if(stats.gunUpdgradeLevel == 1)
			{
				HP = HP - 5;
			}
			else if(stats.gunUpdgradeLevel == 2)
			{
				HP = HP - 10;
			}
			else if(stats.gunUpdgradeLevel == 3)
			{
				HP = HP - 15;
			}
		}
		if(other.collider.tag == "Missile")
		{
			HP = HP - 100;
		}

		if(HP <= 0)
		{
			deathParticle = Instantiate(deathParticle, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
			stats.showTargetDestroyed = true;
			stats.NumberOfPrimaryTargetsDestroyed ++;
			Destroy(gameObject);
		
		}
	}

	void MoveForward()
	{
		translateAmount = enemySpeed * Time.deltaTime;
		gameObject.transform.Translate(0, 0, translateAmount);
	}
}
