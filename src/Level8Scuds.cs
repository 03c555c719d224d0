/*
 * Activates the scuds in array order, one every launchDelay seconds after the previous launch, and
 * keeps the locater turned toward the latest one while the player lives.
 */
using UnityEngine;

public class Level8Scuds : MonoBehaviour {

	private GameStatistics stats;
	public Transform[] scuds = new Transform [6];
	public float launchDelay;
	public float lastLaunchTime;
	private int missileNumber = 0;
	private Transform target;
	public Transform locater;
	// Use this for initialization
	void Start () {
		stats = GameStatistics.GetInstance("Level8Scuds");
	}
	
	// Update is called once per frame
	void Update () {
	}
	void LateUpdate () {
		// lastLaunchTime starts as an inspector value, so the first launch comes at launchDelay
		// plus that value.
		if (launchDelay + lastLaunchTime < Time.timeSinceLevelLoad && missileNumber < scuds.Length) {
			scuds[missileNumber].gameObject.SetActive(true);
			target = scuds[missileNumber];
			missileNumber ++;
			lastLaunchTime = Time.timeSinceLevelLoad;
		}
		if (target != null && stats.IsPlayerAlive)
		{
			locater.LookAt(target);
		}
	}
}
