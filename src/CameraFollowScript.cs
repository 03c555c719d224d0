/*
 * Keeps the camera a fixed distance behind the object tagged PlayerPlane, easing its yaw and pitch
 * toward the target's each frame in LateUpdate so it follows only after the target has moved.
 */
using UnityEngine;

public class CameraFollowScript : MonoBehaviour
{
	
	public Transform target ;
	public float distance = 5.0f;
	public float height = 4.0f;
	public float rotationDamping = 3.0f;
	
	
	void LateUpdate ()

    {
		
		if (!target)
			return;
				
		float wantedRotationAngle = target.eulerAngles.y;
		float currentRotationAngle = transform.eulerAngles.y;
		float wantedXAngle = target.eulerAngles.x;
		float currentXAngle = transform.eulerAngles.x;

        // The fraction is rotationDamping times frame time, e.g. 3 × 0.02 s = 0.06, so 6% of the
        // remaining angle is closed each frame.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        currentXAngle = Mathf.LerpAngle(currentXAngle, wantedXAngle, rotationDamping * Time.deltaTime);
		
		
		Quaternion currentRotation = Quaternion.Euler (currentXAngle, currentRotationAngle, 0);
		
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.LookAt (target);
		// Raising the camera after LookAt moves it along its new up axis, which leaves the target
		// below the screen centre.
		transform.position += transform.up * height;
	}

	// Use this for initialization
	void Start () {
		target = GameObject.FindGameObjectWithTag("PlayerPlane").transform;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
