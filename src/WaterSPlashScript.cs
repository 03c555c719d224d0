/*
 * Shows the splash whenever the player plane is below startHeight. Every frame it places the
 * splash under the plane's x at the fixed height Y_Value, shifted by Z_ValueChange along z, even
 * while the splash is hidden.
 */
using UnityEngine;

public class WaterSPlashScript : MonoBehaviour {


	public GameObject waterSplash;
	public GameObject playerPlane;
	public float startHeight;
	public float Z_ValueChange;
	public float Y_Value;
	// Use this for initialization
	void Start () {
		playerPlane = GameObject.FindGameObjectWithTag("PlayerPlane");
	}
	
	// Update is called once per frame
	void Update () {
		if(playerPlane.transform.position.y < startHeight){
			waterSplash.SetActive(true);
		}
		else{
			waterSplash.SetActive(false);
		}
		
		waterSplash.transform.position = new Vector3(playerPlane.transform.position.x,Y_Value,playerPlane.transform.position.z + Z_ValueChange);
	}
}
