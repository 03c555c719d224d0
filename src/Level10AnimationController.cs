/*
 * Runs a timed sequence once the shared statistics first report game state 1: it shows the dummy,
 * hawk and temporary camera, slows time, restores it, and two seconds later hides them and
 * disables itself.
 */
using UnityEngine;

public class Level10AnimationController : MonoBehaviour {

	private GameStatistics stats;
	private float calibrateTime;
	private bool isCalibrated = false;
	public GameObject HAWK;
	public GameObject PlayerDummy;
	public GameObject Player;
	public Camera tempCam;
	/// <summary>
	/// Zero marks that normal speed has not been restored yet; after that it holds the moment of
	/// restoring.
	/// </summary>
	private float stopstart = 0;
	// Use this for initialization
	void Start () {
		stats = GameStatistics.GetInstance("Level10DamageActivator");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void LateUpdate () {
		if (stats.gameState == 1 && !isCalibrated)
		{
			isCalibrated = true;
			calibrateTime = Time.time;
		}
		if (calibrateTime + 68.5f < Time.time && !PlayerDummy.activeSelf)
		{
			PlayerDummy.SetActive(true);
			HAWK.SetActive(true);
			tempCam.enabled = true;
		}
		if (calibrateTime + 71.5f < Time.time && stopstart == 0)
		{
			Time.timeScale = 1.0f;
			stopstart = Time.time;
		}
		else if (calibrateTime + 70.9f < Time.time && stopstart == 0)
		{
			// Time.time is scaled, so the 0.6 game seconds from 70.9 to 71.5 take about 3 real
			// seconds at this rate.
			Time.timeScale = 0.2f;
		}
		if (stopstart + 2f < Time.time && stopstart != 0)
		{
			tempCam.enabled = false;
			PlayerDummy.SetActive(false);
			HAWK.SetActive(false);
			transform.GetComponent<Level10AnimationController>().enabled = false;
		}
	}
}
