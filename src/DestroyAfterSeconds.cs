using UnityEngine;

public class DestroyAfterSeconds : MonoBehaviour 
{
	float time;
	public float delayTime = 1.0f;
	
	// Use this for initialization
	void Start () 
	{
		time = Time.time;

		if(gameObject.guiTexture != null)
		{
			// Sizes the inset to the screen: at 1920x1080 it is 512 x about 157 pixels.
			gameObject.guiTexture.pixelInset = new Rect(0, 0, Screen.width/3.75f, Screen.height/6.8817f);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void LateUpdate () 
	{
		
		if(time + delayTime < Time.time)
			Destroy(gameObject);
		
		
	}
}
