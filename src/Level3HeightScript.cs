/*
 * Shows the player plane's height band and its distance to the DAMOCLES transform each frame, and
 * fails the mission when the plane climbs to y 0 or above. Both labels are hidden once the player
 * dies or every primary target is destroyed.
 */
using UnityEngine;

public class Level3HeightScript : MonoBehaviour {

	private GameStatistics stats;
	public Transform plane;
	private Vector3 position;
	public Transform DAMOCLES;
	private Vector3 democlesPosition;
	public GUIText topLeftMessage;
	public GUIText distanceIndicator;
	// Use this for initialization
	void Start () {
		stats = GameStatistics.GetInstance("Level3HeightScript");
		plane = GameObject.FindGameObjectWithTag("PlayerPlane").transform;
		// Font size scales with screen width, so 960 pixels gives size 20.
		topLeftMessage.fontSize = Screen.width/48;
		distanceIndicator.fontSize = Screen.width/48;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void LateUpdate () {
		// The distance uses the position cached by the previous frame, because position is
		// refreshed only further below.
		distanceIndicator.text = "Distance : " + Mathf.Round(CalculateDistance());
		if (!stats.IsPlayerAlive)
		{
			topLeftMessage.enabled = false;
			distanceIndicator.enabled = false;
		} else if  (stats.NumberOfPrimaryTargets == stats.NumberOfPrimaryTargetsDestroyed)
		{
			topLeftMessage.enabled = false;
			distanceIndicator.enabled = false;
		}

		if (plane != null && topLeftMessage != null) { 
			position = plane.transform.position;
			// A y of exactly -8 or -20 matches no band and leaves the message unchanged.
			if (position.y > -8 && position.y < 0) {
				topLeftMessage.color = new Color(255, 0, 0);
				topLeftMessage.text = "HIGH";
			} else if (position.y < -8 && position.y > -20) {
				topLeftMessage.color = new Color(0, 255, 0);
				topLeftMessage.text = "NORMAL";
			} else if (position.y < -20) {
				topLeftMessage.color = new Color(0, 0, 255);
				topLeftMessage.text = "LOW";
			} else if (position.y >= 0) {
				stats.missionFailMessage = "Mission Failed \n Your Spotted";
				stats.gameState = 4;
			}
		}
	}
	public float CalculateDistance ()
	{
		democlesPosition = DAMOCLES.position;
		return (democlesPosition - position).magnitude;
	}
}
