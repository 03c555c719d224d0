using UnityEngine;

public class lookAtPlayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	void LateUpdate () 
	{
		// Looks up the player by tag every frame, so a replaced plane is still followed.
		transform.LookAt(GameObject.FindGameObjectWithTag("PlayerPlane").transform);
	}
}
