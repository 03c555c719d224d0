/*
 * Starts the FacebookIntegration component on load. When the first touch ends, it is tested
 * against two GUI buttons: the first logs in and the second takes a screenshot.
 */
using UnityEngine;

public class testcode : MonoBehaviour
{
	public GUITexture button;
	public GUITexture button2;

	// Use this for initialization
	void Start ()
	{
		gameObject.GetComponent<FacebookIntegration>().CallFBInit ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.touchCount > 0) 
		{
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				if(button.HitTest(Input.GetTouch(0).position))
				{
					gameObject.GetComponent<FacebookIntegration>().CallFBLogin();
				}
			}
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				if(button2.HitTest(Input.GetTouch(0).position))
				{
					gameObject.GetComponent<FacebookIntegration>().TakeScreenShotFunction();
				}
			}
		
		}
	}
}
