/*
 * Each LateUpdate switches this object's Radar component on or off from the shared pause flags,
 * gameState and showControls.
 */
using UnityEngine;
using Assets.ThunderRider.Scripts;

public class DeactivateRadar : MonoBehaviour 
{
	GameStatistics stats;
	
	// Use this for initialization
	void Start () 
	{
		stats = GameStatistics.GetInstance("DeactivateRadar");
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}
	
	void LateUpdate () 
	{
		
		if(stats.paused && gameObject.GetComponent<Radar>().enabled == true)
		{
			gameObject.GetComponent<Radar>().enabled = false;
		}
		else if(!stats.paused && stats.resumed && gameObject.GetComponent<Radar>().enabled == false)
		{
			gameObject.GetComponent<Radar>().enabled = true;
		}
		
		if(stats.gameState == 0 || !stats.showControls)
		{
			if(gameObject.GetComponent<Radar>().enabled == true)
				gameObject.GetComponent<Radar>().enabled = false;
		}
		
		// Checked last, so in gameState 1 with controls shown it re-enables a radar that the pause
		// check turned off earlier in this frame.
		if(stats.gameState == 1 && gameObject.GetComponent<Radar>().enabled ==false && stats.showControls)
			gameObject.GetComponent<Radar>().enabled = true;
		
	}

}
