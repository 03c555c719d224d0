/*
 * Flies an enemy forward each frame, turns it toward its current target, and launches growing
 * volleys of scud missiles from launcher transforms. Movement and launching happen in LateUpdate,
 * and touching an object with the target's tag swaps in a random entry from targets. OutOfBounds
 * uses a flag and timestamp so steering toward centerOfMap through SmoothLookAt starts once and is
 * released ten seconds later.
 */
using UnityEngine;

public class DAMOCLES : MonoBehaviour

{
	
	public float damping = 1f;
	public bool smooth = false;
	public float enemySpeed = 1f;
	public Transform target;
	private float translateAmount;
	public Transform scudMissile;
	public Transform[] scudMissileLauchers = new Transform[1];
	public Transform[] scudTarget = new Transform[1];
	public float scudLaunchDelay = 60f;
	private float lastLaunchTime;
	public int launchCycle = 1;
	public Transform[] targets = new Transform[1];	
	public Transform lastTarget;
	private bool isOutOfBounds;
	private Vector3 planePosition;
	public Transform centerOfMap;
	public Transform stallTarget;
	private float inBoundsCorrectionTime;
	public int outerLimit = 2500;
	

	void Start()
	{
		lastLaunchTime = Time.timeSinceLevelLoad;
	}
	

	void Update()
	{


	}

	void LateUpdate()
	{

		MoveForward ();
		planePosition = transform.position;


		if(target)
		{
			if(smooth)
			{
				// Slerp covers a fraction deltaTime*damping of the turn each frame; with damping 1
				// at 60 fps that is about one sixtieth, so turning is gradual.
				Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
			else
				transform.LookAt(target);
		}

		// Volleys fire every scudLaunchDelay seconds of level time and grow by one missile each:
		// with delay 60, one missile at 60 s, two at 120 s, three at 180 s.
		if(lastLaunchTime + scudLaunchDelay < Time.timeSinceLevelLoad)
		{
			for (int i =0; i < launchCycle; i++) 
			{
				// Caps a volley at six missiles, indices 0 to 5, however large launchCycle grows.
				if(i > 5)
					break;

				Transform clone = Instantiate(scudMissile, scudMissileLauchers[i].transform.position, scudMissileLauchers[i].transform.rotation) as Transform;
				clone.GetComponent<DAMOCLESMissileScript>().target = scudTarget[i];
				scudMissileLauchers[i].renderer.enabled = false;
			}
			lastLaunchTime = Time.timeSinceLevelLoad;
			launchCycle++;
		}
	}

	void OnCollisionEnter(Collision other)
	{
		if( other.collider.tag == target.tag)
		{
			Debug.Log(other.collider.tag);
			lastTarget = target;
			// Random.Range with ints excludes the upper bound, so any index of targets can come
			// up, including the current target again.
			int r = Random.Range(0, targets.Length);
			target = targets[r];
		}
	}

	void MoveForward()
	{
		translateAmount = enemySpeed * Time.deltaTime;
		gameObject.transform.Translate(0, 0, translateAmount);
	}

	void OutOfBounds()
	{
		if(planePosition.x < -outerLimit || planePosition.x > outerLimit)
		{
			if(!isOutOfBounds)
			{
				isOutOfBounds = true;
				inBoundsCorrectionTime = Time.time;
				
				if(gameObject.GetComponent<SmoothLookAt>() != null)
				{
					gameObject.GetComponent<SmoothLookAt>().target = centerOfMap;
					gameObject.GetComponent<SmoothLookAt>().damping = 0.1f;
					gameObject.GetComponent<SmoothLookAt>().enabled = true;
				}

			}
		}
		else if(planePosition.z < -outerLimit || planePosition.z > outerLimit)
		{
			if(!isOutOfBounds)
			{
				isOutOfBounds = true;
				inBoundsCorrectionTime = Time.time;
				
				if(gameObject.GetComponent<SmoothLookAt>() != null)
				{
					gameObject.GetComponent<SmoothLookAt>().target = centerOfMap;
					gameObject.GetComponent<SmoothLookAt>().damping = 0.1f;
					gameObject.GetComponent<SmoothLookAt>().enabled = true;
				}
			}
		}
		
		// Ten seconds after the first crossing the flag clears and SmoothLookAt is switched off,
		// pointed at stallTarget.
		if(inBoundsCorrectionTime + 10 < Time.time&& isOutOfBounds)
		{
			isOutOfBounds = false;
			if(gameObject.GetComponent<SmoothLookAt>() != null)
			{
				gameObject.GetComponent<SmoothLookAt>().target = stallTarget;
				gameObject.GetComponent<SmoothLookAt>().damping = 0.1f;
				gameObject.GetComponent<SmoothLookAt>().enabled = false;
			}
			
		}
	}
}
