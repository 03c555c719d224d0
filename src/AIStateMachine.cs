/*
 * Each call to FlyPlane pushes the object forward along its local z by speed per second and turns
 * it by the tilt vector. The empty Start and Update never call it, so something else must call it
 * each frame.
 */
using UnityEngine;

public class AIStateMachine : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	float transAmount;
	public float speed = 0.0f;
	public float rotationSpeed = 0.0f;
	float rotateAmountX;
	float rotateAmountY;
	public float rotateSpeed = 0.0f;
	Vector2 tilt;
	
	public void FlyPlane(){
			transAmount = speed                     *                        Time.deltaTime;
			transform.Translate(0,0,transAmount);
			// Pitch uses tilt.x scaled by -2 and roll uses tilt.y scaled by -3, so an equal tilt
			// rolls faster than it pitches.
			rotateAmountX = rotateSpeed    *           Time.deltaTime * tilt.x;
			rotateAmountY = rotateSpeed   *            Time.deltaTime * tilt.y;
			transform.Rotate(rotateAmountX * -2,0,0);
			transform.Rotate(0,0,-rotateAmountY*3);
	}
}
