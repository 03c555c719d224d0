/*
 * Drags obj along x against the horizontal movement of the first touch, by 0.05 per moved frame. A
 * move happens only while obj's world x is above 0.05 (for rightward drags) or below 2.25 (for
 * leftward ones).
 */
using UnityEngine;

public class TouchDrag : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Debug.Log ("Touch Drag Script");
	}
	
	// Update is called once per frame
	void Update () {
			
	}
	private Vector2 StartPos;
	private int SwipeID = -1;
	private float minMovement = 20;

	private Vector3 touchPosition;
	private Vector3 previousTouchPosition;
	public Transform obj;
	private Vector3 objectPosition;
	
	void LateUpdate(){
		objectPosition = obj.position;
		if ( Input.touchCount > 0 ){
			if (Input.GetTouch(0).phase == TouchPhase.Began){
				touchPosition = Input.GetTouch(0).position;
			}
		}
		
		if ( Input.touchCount > 0 ){
			if ( Input.GetTouch(0).phase == TouchPhase.Moved ){

				previousTouchPosition = touchPosition;
				touchPosition = Input.GetTouch(0).position;
				// Only the direction of the drag counts, not its length. For example, at x 0.04 a
				// right drag does nothing, while a left drag shifts obj to 0.09 along its own x
				// axis.
				if (touchPosition.x > previousTouchPosition.x){
					if (objectPosition.x > 0.05f){
						obj.transform.Translate(-0.05f,0,0);
					}
				}
				else if (touchPosition.x < previousTouchPosition.x){
					if (objectPosition.x < 2.25){
						 obj.transform.Translate(0.05f,0,0);	
					}
				}
			}
		}
	}
}
