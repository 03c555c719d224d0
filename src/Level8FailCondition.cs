using UnityEngine;

public class Level8FailCondition : MonoBehaviour {

	private GameStatistics stats;
	public string tag;
	// Use this for initialization
	void Start () {
		stats = GameStatistics.GetInstance("Level8FailCondition");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter (Collision other) {
		// Fails the mission when a collider with the inspector-set tag hits this object.
		if (other.collider.tag == tag)
		{
			stats.missionFailMessage = "Mission Failed \n Scud reached the target ";
			stats.gameState = 4;
		}
	}
}
