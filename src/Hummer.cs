using UnityEngine;

public class Hummer : MonoBehaviour {

	 //GameStatistics instance for calling various methods and variables of stats
    private GameStatistics stats;

    // A target to explicitly look at
    public Transform target;

    // Smoothen the rotation
    public bool smooth = false;

    // Damping
    public float damping = 1.0f;

    //speed of Hummer
    public float enemySpeed = 1;

    //HP of the Hummer
    public int HP = 100;

    //Amount by which object is translated
    private float translateAmount;

    //Multiple targets
    public Transform[] targets = new Transform[1];
    private int targetNumber;

    //Health Mesh
    public TextMesh HealthMesh;

    //Start delay for the hummer
    public float startDelay;
    private float startTime;
	
	// Use this for initialization
	void Start () {
		//getting the instance of GameStatistics
        stats = GameStatistics.GetInstance("Hummer");

        //Get Start Time
        startTime = Time.timeSinceLevelLoad;
		
	}//start ends
	
	// Update is called once per frame
	void Update () {
		
	
	}//Update ends
	
	void LateUpdate()
	{

		//Start only after a beginning delay
		if(startTime + startDelay < Time.timeSinceLevelLoad){
		
			// Always move forward
			MoveForward();
	
			// If no target we are done here
			if(target){
				// Look at and dampen the rotation
				if(smooth) {
					Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
					transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
				} else {
					transform.LookAt(target);
				}
			}

		}

	}//LateUpdate ends

		   //when we collide with the target reset the target
		    void OnTriggerEnter(Collider other)
		    {
		        //calculate which target we are near then increment targetNumber
		        if(other.tag == target.tag)
		        {
		            // target must be set whenever a trigger is entered. Only a trigger tagged like
		            // the current waypoint advances it.
		            targetNumber++;

		            //Reset until the last target is reached
		            if (targetNumber < 44)
		            {
		                // The waypoint count is fixed at 44, so targets needs at least 44 entries.
		                target = targets[targetNumber];
		            }
		        }//if ends

		        //if we reached the last target then we are done
		        if (targetNumber >= 44)
		        {
		            // Once past the last waypoint, every later trigger again reports all primary
		            // targets destroyed.
		            stats.NumberOfPrimaryTargetsDestroyed = stats.NumberOfPrimaryTargets;
		        }

		    }//OnTriggerEnter ends

		    void OnCollisionEnter(Collision other) {

			    //check for the tag of bullet and decrease the HP
			    if(other.collider.tag == "Turret_bullet")
			    {
			        // Death is checked with HP < 0, so from 100 HP it takes 101 turret hits to
			        // fail the mission. HealthMesh must be assigned.
			        HP = HP - 1;
					HealthMesh.text =  "" + HP;
			    }

			    //mission failed and hummer is dead
			    if(HP < 0)
			    {
			        //show the mission fail scene
			        stats.missionFailMessage = "Mission Failed \n Doc. is Dead";                    
			        stats.gameState = 4;

			        //deactivate the moving target
			        gameObject.SetActive(false);
			    }
		    }//OnCollisionEnter ends

	void MoveForward(){
		translateAmount = enemySpeed * Time.deltaTime;
		gameObject.transform.Translate(0,0,translateAmount);
	}
	

}//Hummer ends
