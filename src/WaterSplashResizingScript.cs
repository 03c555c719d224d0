/*
 * Turns the splash to face the player plane, then grows it by 0.05 in x and 0.5 in y each
 * LateUpdate. Once y reaches 10 or more, it shrinks by those same steps every frame.
 */
using UnityEngine;

public class WaterSplashResizingScript : MonoBehaviour {


	// Use this for initialization
	void Start () {
		transform.LookAt(GameObject.FindGameObjectWithTag("PlayerPlane").transform);
		direction = transform.eulerAngles;
		// Keeping only the yaw from LookAt drops pitch and roll, so the splash stands upright.
		transform.eulerAngles = new Vector3(0,direction.y,0);
	}
	
	// Update is called once per frame
	void Update () {
	}
	public Vector3 size;
	Vector3 direction;
	void LateUpdate () {
		size = transform.localScale;
		// Starting from y 0, the twentieth frame reaches 10 and sets change.
		if(size.y >= 10){
			change = true;
		}
		if(change == false){
			transform.localScale = new Vector3(0.05f,0.5f,0) + size;
		}
		else if(change == true){
			transform.localScale = new Vector3(-0.05f,-0.5f,0) + size;
		}
	}
	
	public bool change = false;
}
