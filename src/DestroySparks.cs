using UnityEngine;

public class DestroySparks : MonoBehaviour 
{
	float time;
	public float destroyTime = 0.1f;
	
	// Use this for initialization
	void Start () 
	{
		time = Time.time;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// With 0.1 s it is removed within a frame of expiring.
		if(time + destroyTime < Time.time)
			Destroy(gameObject);
	}
}
