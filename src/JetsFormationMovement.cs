using UnityEngine;

public class JetsFormationMovement : MonoBehaviour {

	//Jet objects
	public GameObject jet_1;
	public GameObject jet_2;
	public GameObject jet_3;
	public GameObject jet_4;
	public GameObject jet_5;
	
	//Speed of the jet
	public float speed;

	//time when the adventure begins
	public float startTime;

	//Delay before plane turns
	public float rearTurnDelay;

	//Start the rear planes turning to the ground
	public bool startSecondRotation;
	public bool startSecondRotation_1;

	//Time to kill itself
	public float killTime;
	public GameObject jetsTargetObject;

	//How long should ships stop?
	public float shipsStopTime;
	public float shipSpeed;

	//Ship objects
	public GameObject ship_1;
	public GameObject ship_2;
	public GameObject ship_3;
	public GameObject ship_4;
	public GameObject ship_5;
	public GameObject ship_6;

	//target parser
	public GameObject cameraTargetReplacer;
	private bool  replaced;
	
	private bool startPlanes;

	//Destroy everything
	public bool destroyEverything;

	//Intro Cam
	public Camera introCam;

	//Player
	public GameObject player;

	// Use this for initialization
	void Start () {
		// Overwrites any inspector value; all delays below count from here.
		startTime = Time.timeSinceLevelLoad;
		player = GameObject.FindGameObjectWithTag("PlayerPlane");
	}


	// Update is called once per frame
	void Update () {

		//For ships
		if(startTime+shipsStopTime<Time.timeSinceLevelLoad && replaced==false)
		{
			// Fires once, shipsStopTime seconds in.
			cameraTargetReplacer.gameObject.SetActive(true);
			replaced = true;
		}

		//start rotations
		startPlanes = true;
		
		// startPlanes is set true just above, so this block runs every frame.
		if(startPlanes == true){
		movePlane();
		
		//Start the rotations in Y direction
		if(startTime + rearTurnDelay < Time.timeSinceLevelLoad){
		
			// Only jet_5's roll gates the jet_5/jet_4 turn, at 2 degrees per frame, so it depends
			// on frame rate.
			if(jet_5.transform.eulerAngles.z < 89)
			{
			//Fifth Jet
			jet_5.transform.Rotate(new Vector3(0,0,2));
			//Fourth Jet
			jet_4.transform.Rotate(new Vector3(0,0,-2));
			}
			else if(jet_5.transform.eulerAngles.z > 89)
			{
				// Never cleared, so jets 4 and 5 keep moving one unit per frame along their local
				// y.
				startSecondRotation = true;
			}
			
			
			}
			
			//Second turn phase
			if(startTime + rearTurnDelay+1 < Time.timeSinceLevelLoad)
			{
			
			// The second pair starts one second after the first, gated by jet_2's roll.
			if(jet_2.transform.eulerAngles.z < 89)
			{
			//Third Jet
			jet_3.transform.Rotate(new Vector3(0,0,-2));
			//2nd Jet
			jet_2.transform.Rotate(new Vector3(0,0,2));
			}
			else if(jet_2.transform.eulerAngles.z > 89)
			{
				startSecondRotation_1 = true;
			}
			
			
			
		}
		
		
		
		//Start second phase turns
		if(startSecondRotation == true)
			{
				
				jet_5.transform.Translate(0,1,0);
				jet_4.transform.Translate(0,1,0);
				
			}
			
		if(startSecondRotation_1 == true)
			{
				
				jet_3.transform.Translate(0,1,0);
				jet_2.transform.Translate(0,1,0);
				
			}
			
		
		//Destroy itself after expected time
		if(this.killTime + startTime < Time.timeSinceLevelLoad){
			
			// Devastator disables this script, so it runs only once.
			Devastator();
		}
}

//destory
		if(destroyEverything == true){
			Devastator();
			}

}//Update ends

	//Moves the planes forward
	public void movePlane()
	{
	
	jet_1.transform.Translate(0,0,Time.deltaTime*speed);
	jet_2.transform.Translate(0,0,Time.deltaTime*speed);
	jet_3.transform.Translate(0,0,Time.deltaTime*speed);
	jet_4.transform.Translate(0,0,Time.deltaTime*speed);
	jet_5.transform.Translate(0,0,Time.deltaTime*speed);
	}

public void MoveShips(){
	}

/// <summary>
/// Switches the listener from the intro camera to the player, since a scene should have only one
/// active AudioListener.
/// </summary>
public void Devastator(){
	
	//Destory planes
		Destroy(jet_1);
		Destroy(jet_2);
		Destroy(jet_3);
		Destroy(jet_4);
		Destroy(jet_5);

	//Destroy Ships
		Destroy(ship_1);
		Destroy(ship_2);
		Destroy(ship_3);
		Destroy(ship_4);
		Destroy(ship_5);
		Destroy(ship_6);
	
	
	//Enable the main player camera
	introCam.GetComponent<AudioListener>().enabled = false;
	player.GetComponent<AudioListener>().enabled = true;

	//Disable this script
	gameObject.GetComponent<JetsFormationMovement>().enabled=false;


}


}//class ends
