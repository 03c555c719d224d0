using UnityEngine;

/// <summary>
/// Enemy jet driven once per frame from LateUpdate: it flies forward, turns toward the player,
/// picks random turn sequences and fires when close. Destruction deactivates the parent; on level
/// 13 the object itself is kept.
/// </summary>
public class MovingEnemyScript_Test : MonoBehaviour
{
	GameStatistics stats;
	public Transform target;// 							The target of the plane. Which is the player
	public Rigidbody hpCylinder;// 						The health bar of the plane, shrinks as the plane takes damage
	public ParticleSystem deathParticle;// 				The particle effect shown when the plane is destroyed
	public bool isPrimary;// 							Determines if the plane counts as a primary or a secondary kill
	public float damping = 6.0f;// 						The speed at which the plane turns towards the player
	public bool smooth = true;// 						Checks if the plane is turn smoothly or instantly
	private float translateAmount;// 					Determiens how much a plane translate from its current postion.
	public Transform locater;// 							End of a ray which is used to determine the angle between the two targets(the two plane objects).
	public float speedChangeDelay;// 					The length of time a plane waits before changing its speed
	public float speedChangeTime;// 					The seconds that will determine when the plane will change its speed
	private bool turnLeft;// 							Determines when the plane will turn left
	private bool turnUp;// 								Determines when the plane will turn up
	private bool turnDown;// 							Determines when the plane will turn down
	private bool turnRight;// 							Determines when the plane will turn right
	private int turn;// 									Determines how much a plane will be rotate
	public float maxHeight;// 							The maximum height a plane can fly
	public float minHeight;// 							The minimum height a plane can fly
	public bool changeSpeed;// 							Determines when the plane should change its speed
	private bool straghtenPlane;// 						Determines when the plane will straighten its tail wings
	private float timeOfLastChoice;// 					Determines when the plane should make a choice to turn left, right, up, or down
	public float choiceDelay;// 							The time that the plane will wait before making another decision
	private bool targetInSight;// 						Determines when the target is in sight of the plane
	public Transform launcher;// 						The location of where the missile will come from
	private float missileShotTime;// 					The time of when the enemy plane fired its missile
	public Rigidbody missile;// 							The missle that the enemy plane will launch
	public float missileSpeed;// 						The speed of the missile
	public Rigidbody bullet;// 							The bullets that the enemy plane will launch
	public float bulletSpeed;// 							The speed of the bullets
	public float damp;// 								The speed of which the missile turns
	public Transform backArrow;// 							Direction reference used to determine if the plane is being chased
	private bool isChasing;// 							Determines when the enemy plane is chasing the target(the player)
	public float bulletShotTime;// 						The time of when the enemy plane fired its bullet
	public float bulletFireDelay;// 						The cool down time until another bullet can be fired
	public Transform launcher_0, launcher_1, launcher_2, launcher_3, launcher_4;// The location of where the bullets will come from.  In this case, the plane has five bullet launchers
	private int turnID;// 								A variable to differentiate which action the enemy plane has turned and what to straighten to return to level flight
	private bool isOutOfBounds;// 						Determines if the plane is out of bounds which allows the plane to turn around
	public float outerLimit;// 							The map size where planes can fight. If a plane is out of bounds it is allowed to turn around
	public float HP = 100f;// 							The hit points of the plane
	public float enemySpeed = 5;// 						The enemy plane's speed
	private float inBoundsCorrectionTime;// 				The time set when a plane goes out of bounds. This time determines how long the enemy will turn around to go back in bounds
	public Transform centerOfMap;// 						The very center that is use as a target for the plane to turn around to when out of bounds
	public Transform stallTarget;// 						Used to prevent a plane to go out of bounds.
	public float minSpeed = 10f;// 							The miniumum speed of a plane, which would prevent a plane to crash into water
	public float maxSpeed = 40f;// 							The maximium speed of a plane, cannot accelerate beyond this value
	private float tempSpeed = 30;// 						The speed restored after an evasive maneuver
	private bool launch;// 									Set when the enemy jet is close enough to the player to attack
	public AudioClip jetSound;// 							The sound of the jet engine
	public AudioSource jetSoundSource;// 					The source that plays the jet engine sound
	public int missileProbability = 15;// 						Probability factor that the enemy plane will fire a missile
	public float chasingDamping = 0.25f;// 						Amount of damping that the enemy plane will exhibit when chasing the player
	public float beingChasedDamping = 0.01f;// 					Amount of damping that the enemy plane will exhibit when being chase by the player
	public float chaseChangeTimeDelay = 30.0f; // 				The time that the plane waits until changing direction to look for another target
	public float chaseStartTime;// 						An initial start time for the enemy plane that helps in determining if the plane is being chased

	void Start ()
	{
		stats = GameStatistics.GetInstance("MovingEnemyScript");
		jetSoundSource = gameObject.AddComponent<AudioSource>();// Set up the jet engine sound
		jetSoundSource.playOnAwake = false;
		jetSoundSource.clip = jetSound;
		jetSoundSource.loop = true;
		jetSoundSource.minDistance = 15f;
		jetSoundSource.maxDistance = 25f;
		jetSoundSource.pitch = 1.7f;
		// FindGameObjectWithTag returns null when nothing is tagged PlayerPlane, so Start throws
		// if the player plane does not exist yet.
		target = GameObject.FindGameObjectWithTag ("PlayerPlane").transform;// Sets the player's plane as the target.
		// Update sets the volume back to 1 only when it restarts the sound, and that needs sound
		// effects on, so this mute lasts while they stay off.
		if (!stats.isSoundFxOn)// Mute the jet when sound effects are turned off
			jetSoundSource.volume = 0f;
	}

	void Update ()
	{
		if (stats.gameState == 4 && jetSoundSource.isPlaying)
			jetSoundSource.Stop ();

		if (stats.paused && jetSoundSource.isPlaying)
			jetSoundSource.Stop ();

		// Not restarted once the mission has failed, nor on levels 0 and 13 before launch.
		if (!stats.paused && !jetSoundSource.isPlaying && stats.isSoundFxOn && stats.gameState != 4 && (launch || (stats.level != 0 && stats.level != 13))) {
			jetSoundSource.Play ();
			jetSoundSource.volume = 1f;
		}

		// Checked after the restart above, so a dead player wins when both apply in the same
		// frame.
		if (!stats.IsPlayerAlive) {
			jetSoundSource.Stop ();
			jetSoundSource.volume = 0f;
		}

		// Sinking below the water level counts as a kill, through DestroyJet.
		if (gameObject.transform.position.y < 0f)// The jet has fallen below the water level
			DestroyJet ();
	}

	void OnCollisionEnter (UnityEngine.Collision other) // Determines which collision has occured and performs a certian action.
	{
		// Setting HP to zero lets the destruction block below run in this same call.
		if (other.collider.tag == "Water")// The jet crashed into the water
			HP = 0f;

		if (HP > 0 && other.collider.tag == "Plane_Bullet") {// The HP is greater than zero
			// Levels 1 to 3 deal 5, 10 or 15 damage, so a jet at 100 HP takes 20, 10 or 7 bullet
			// hits.
			if(stats.gunUpdgradeLevel == 1)// The player's bullets has a weak stopping power
				HP = HP - 5f;
			else if(stats.gunUpdgradeLevel == 2)// The player's bullets has a medium stopping power
				HP = HP - 10f;
			else if (stats.gunUpdgradeLevel == 3)// The player's bullets has a high stopping power
				HP = HP - 15f;
			if (hpCylinder != null)// Shrink the health bar
				hpCylinder.gameObject.transform.Translate (0f, 0f, -0.027f);
			stats.numberOfBulletHit ++;
		}
		else if (other.collider.tag == "Plane_Missile" && HP > 0) {// The enemy has been hit with a missile fired by the player
			// Two missile hits destroy a jet at full health.
			HP = HP - 50f;
			if (hpCylinder != null)// Shrink the health bar
				hpCylinder.gameObject.transform.Translate (0f, 0f, -0.27f);
			stats.numberOfMissilesHit_ ++;
		}

		// Same steps as DestroyJet; keep the two in step.
		if (HP <= 0) { // Check if the enemy's plane has been destroyed
			GameStatistics gameStats = GameStatistics.GetInstance("MovingEnemyScript");
			if(isPrimary == false)
				gameStats.increaseSecondaryKillCount();
			else if(isPrimary == true)
				gameStats.increasePrimaryKillCount();

			if (hpCylinder != null)
				Destroy (hpCylinder.gameObject);

			if (deathParticle != null)
				deathParticle = (ParticleSystem) Instantiate (deathParticle, gameObject.transform.position, gameObject.transform.rotation);

			gameStats.numberOfJetsDestroyed ++;
			gameStats.showTargetDestroyed = true;
			// The player object must carry a Controls component.
			target.GetComponent<Controls>().enemy_1 = null;
			// On level 13 the object survives, so HP is reset to full in case its parent is
			// activated again.
			HP = 100;
			gameObject.transform.parent.gameObject.SetActive (false);
			if (gameStats.level != 13)
				Destroy (gameObject);
		}

		// Stops further contacts between these two colliders. gameState 4 makes Update stop the
		// engine sound.
		if (other.collider.tag == "MovingEnemyTarget") {
			Physics.IgnoreCollision (other.collider, collider);
			stats.gameState = 4;
		}
	}

	void LateUpdate ()
	{
		MoveForward ();// This is for the plane to travel in the direction it is currently facing

		//The portion of code determines how quickly a plane should fly. This simulates a plane's acceleration. At this point, the plane
		// will fly at a speed that is either equal to, or a little faster than the player's plane (denoted as 'target')
		if (changeSpeed) //speedChange function has been set to allow the plane to change its speed
		{
			// Closes 1% of the gap to the player's speed per frame, and only while that speed lies
			// between minSpeed and maxSpeed. Nothing in this class sets changeSpeed back to false,
			// so once line 305 sets it, the random branch below no longer runs.
			if(target.GetComponent<Controls>().speed >= minSpeed && target.GetComponent<Controls>().speed <= maxSpeed) // If the player has maxed out its speed
				enemySpeed = Mathf.Lerp (enemySpeed, target.GetComponent<Controls>().speed, 0.01f);// Change the enemy's speed to allow the player to catch up
		} 
		else if (speedChangeTime + speedChangeDelay < Time.timeSinceLevelLoad) {// When a plane's speed is not dependent on the player's

			// if the target-plane is at least 600 units away the enemy plane will accelerate a little faster to catch up. 
			//Closer in, the player's plane will have no problem catching up, so the speed interval is cut in half
			if(CalculateDistance() > 600f)// If the enemy jet is 600 units away from the player
				enemySpeed = Mathf.Lerp(enemySpeed, Random.Range(minSpeed, maxSpeed+10), 1f);// Adjust the enemy speed to catch up
			else
				enemySpeed = Mathf.Lerp (enemySpeed, Random.Range (minSpeed, maxSpeed+1), 1f);// Adjust the enemy speed as its closing in on the player
			
			// A Lerp with t of 1 returns the random value outright, so the speed jumps. With the
			// defaults of 10 and 40, the float range is 10 to 50 when far and 10 to 41 when
			// closer. Storing the time makes the next jump wait speedChangeDelay seconds.
			speedChangeTime = Time.timeSinceLevelLoad;// Change the time for when the next change of speed will be
		}
        
		// launch is set only here, so missiles and bullets can fire only on levels 0 and 13.
		if (stats.level == 0 || stats.level == 13) { // In the tutorial stage, when the jet gets super close, the jet will attack. SInce the plane cannot launch from the ground, we make some concessions here
			// At exactly 400 units neither branch runs, and launch keeps its state.
			if (CalculateDistance () < 400f && !launch)// The enemy jet is within 400 units of the player
			{
				jetSoundSource.Play ();// Start the engines
				launch = true;// Calculate the distance between the player's plane and the enemy, and launch on approach
			} else if (CalculateDistance () > 400f && launch) {// Stop the engines if the player moved away from the enemy jet
				jetSoundSource.Stop ();
				launch = false;
			}
		}

		if (target) {// Turn the plane towards the target
			if (smooth) {
				Quaternion rotation = Quaternion.LookRotation (target.position - transform.position);
				// Uses the desired rotation before the Slerp below moves transform.rotation, so
				// sight is judged against the current heading.
				CheckTargetInSight (rotation.eulerAngles);// Check if the target is in front of the plane
				// damping is overwritten at the end of every LateUpdate, so the inspector value
				// affects only the first frame. At 60 fps with 0.25, each frame closes about 0.4%
				// of the gap.
				transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * damping);
			} else
				transform.LookAt (target);
		}

		//This next portion of code determins what direction the plane will turn, hence it is making a choice of direction
		//At this point, if a plane was chasing the target but the target changes directions, the plane will make another choice of which
		//way to turn, left, or right, to continue pursuing
		if (isChasing)// Check if the plane is chasing the target
		{
			if (timeOfLastChoice + choiceDelay < Time.timeSinceLevelLoad)// the delay to decide which direction to turn has expired
			{
				int decision = UnityEngine.Random.Range (1, 6);// Get a random number between 1 and 5
				switch (decision)// This determines which direction the plane is gonna turn and why
				{
				case 1:
					turn = 0;// Set keep track of how much the plane has turn.
					turnRight = true;// Set turn to the right
					break;
				case 2:
					turn = 0;
					turnLeft = true;// Set turn to the left
					break;
				case 3:
					turn = 0;
					turnUp = true;// Set turn up
					turnID = 3;// Set turn up and a different turn ID is used to determine to later have the plane readjust back to level flight
					break;
				case 4:
					turn = 0;
					turnDown = true;// Set turn down
					turnID = 4;// Set turn down and a different turn ID is used again to determine to later have the plane readjust back to level flight
					break;
				case 5:
					turn = 0;
					turnUp = true;// Set turn up
					turnID = 5;// Set turn up and a different turn ID is use to perform as a evasive mangeuver, whereby the plane makes a loop or a half turn and 
					break;       // reorient its thrust and direction back towards the target
				default:
					break;
				}
				// The next random choice waits choiceDelay seconds from here.
				timeOfLastChoice = Time.timeSinceLevelLoad;// Get the time
			}	
		}
		//The code below determines how turn directions are governed by determining whether the turn value is still active. 
			//When the turn value is still true then the plane should be turning in said direction

		if (turnRight)// check if the plane shoudl continue turning to the right
			TurnRight ();

		if (straghtenPlane)// The plane is turned a certian amount and needs to stabilize itself.
			StraightenPlane ();

		if (turnUp && turnID != 5)// The plane is turning up and this is not an evasive manuever.
			TurnUp ();

		if (turnDown)// The plane is turning down and the plane should continue that direction.
			TurnDown ();

		if (turnLeft)// The plane is turning left and the plane should continue that direction.
			TurnLeft ();

		//Stops the planes from flying too high. This allows the player to have an altitude advantage.... and makes the planes at risk of not recovering if they fly too low
		if (transform.position.y > maxHeight) { //Max Height has been met
			// Resetting the counter every frame above maxHeight keeps TurnDown from reaching 45.
			// The nose keeps dipping, up to two degrees per frame with the call above, until the
			// jet is back under the limit.
			turn = 0;// Prepare a new turn counter
			turnDown = true;// Turn the plane down
			TurnDown ();// Turn the plane down which is a tiny adjustment
		}

		if (transform.position.y < minHeight) { //Min Height has been met.
			// Same below minHeight: the counter reset keeps TurnUp from finishing. turnID 3 lets
			// StraightenPlane undo the climb afterwards, and the reset choice time holds off a
			// random turn.
			turn = 0;// Prepare a new turn counter
			turnUp = true;// Turn the plane up
			TurnUp ();// Perform a tiny turn up to avoid a crash
			turnID = 3;// Set turn up and a different turn ID is used to determine to later have the plane readjust back to level flight
			timeOfLastChoice = Time.timeSinceLevelLoad;// Get the time
		}


		if (locater != null) // Locater is used to measure the angle between two targets. 
			locater.LookAt (target); // In this case, the "target" is the player's plane.

		// The launcher's visible mesh doubles as the armed flag. It is hidden on firing and shown
		// again 5 s after missileShotTime.
		if (missileShotTime + 5f < Time.timeSinceLevelLoad && launcher.renderer.enabled == false) {
			// missileShotTime is the time recording when a missile was fired. When the cooldown time before launching another missile has passed, then arm the missile by 
			//making it visible. You can thank the engineer department for providing this bit of code
			launcher.renderer.enabled = true;
		}

		// Random.Range with ints excludes the maximum. With the default of 15 the draw is 1 to 14,
		// giving a 1-in-14 chance per frame; a value of 1 or 2 never fires.
		if (launcher.renderer.enabled == true && targetInSight && launch && UnityEngine.Random.Range(1, missileProbability) == 2)
			FireMissile();
			

		// The cooldown restarts even when FireBullet fires nothing because launch is off.
		if (targetInSight && bulletShotTime + bulletFireDelay < Time.timeSinceLevelLoad) // If the target is in sight and the bullet cooldown time has passed. 
		{
			FireBullet ();// Fire the bullets
			bulletShotTime = Time.timeSinceLevelLoad;// Get the time.
		}

		// This next column of code determines how the angle of the enemy plane is compared with the target. The "Locater" is used to 
		// denote which angle of the compass the enemy is pointing. When the angle of the abritrary North, South, East, West compass is 
		// within the locater's range, across the 0/360 seam too, then the enemy is being Chased by the player
		if (Mathf.Abs(Mathf.DeltaAngle(backArrow.eulerAngles.y, locater.eulerAngles.y)) < 35)
			isChasing = true;	
		else {
			if (isChasing) {// The enemy is currently chasing the target and has the advantage
				isChasing = false;// Turn off the chasing
				chaseStartTime = Time.timeSinceLevelLoad;// Get the time so we can set a delay to allow the enemy the advantage to turn away
			}
		}

		// Once the delay has passed, one random turn is picked and the delay starts again.
		if (!isChasing && chaseStartTime + chaseChangeTimeDelay < Time.timeSinceLevelLoad) { // The enemy is not being chased and we ahve expended the time alloted for the enemy to have the advantage. Time to change the game a little bit
		    GoFar ();
		    chaseStartTime = Time.timeSinceLevelLoad;
		}

		if (isChasing) // The enemy is being chased
			damping = beingChasedDamping;// Slow down the damping. So when a player is facing an enemy, he must continually face towards the enemy. Otherwise, he will get away.
		else {
			changeSpeed = true;// Change the enemy's speed to something else. Jiggy it up a ittle bit
			damping = chasingDamping;// Increase the speed at which it is able to turn away from the player's jet. Makes it harder to shoot down
		}
	}

	/// <summary>
	/// Bounds are a square of plus or minus outerLimit on X and Z; height is not checked. After 4 s
	/// of steering toward centerOfMap, SmoothLookAt is given stallTarget and disabled. Times here
	/// use Time.time.
	/// </summary>
	private void OutOfBounds ()// Turns the plane back towards the center of the map when it leaves the playing area
	{
		bool outOnX = transform.position.x < -outerLimit || transform.position.x > outerLimit;// Check if the plane is on the X-Axis out of bounds
		bool outOnZ = transform.position.z < -outerLimit || transform.position.z > outerLimit;// Check if the plane is on the Z-Axis out of bounds

		if (!isOutOfBounds && (outOnX || outOnZ)) {
			isOutOfBounds = true;
			inBoundsCorrectionTime = Time.time;
			if (gameObject.GetComponent<SmoothLookAt> () != null) {
				gameObject.GetComponent<SmoothLookAt> ().target = centerOfMap;// turn back to the center map
				gameObject.GetComponent<SmoothLookAt> ().damping = 0.8f;// Make the plane turn our of bounds in haste
				gameObject.GetComponent<SmoothLookAt> ().enabled = true;
			}
		} else if (inBoundsCorrectionTime + 4.0f < Time.time && isOutOfBounds) {// turn back to a stalling target, on standby
			isOutOfBounds = false;
			if (gameObject.GetComponent<SmoothLookAt> () != null) {
				gameObject.GetComponent<SmoothLookAt> ().target = stallTarget;
				gameObject.GetComponent<SmoothLookAt> ().damping = 0.1f;
				gameObject.GetComponent<SmoothLookAt> ().enabled = false;
			}
		}
	}

	public float CalculateDistance ()
	{
		return ((target.position - transform.position).magnitude);// Subtract the targets position vector with the enemy's position vector and magnitude for the distance. Square root calculated inside magnitude function.
	}
	 
	private void MoveForward ()
	{
		// Speed is in units per second along the local forward axis. For example, 30 at 0.02 s per
		// frame moves 0.6 units.
		translateAmount = enemySpeed * Time.deltaTime;// Check how much to translate from the current position
		gameObject.transform.Translate (0.0f, 0.0f, translateAmount);// Translate that much
	}

	/// <summary>
	/// Turns step whole degrees per frame, so their length depends on frame rate. A left or right
	/// turn rolls for 90 frames, pitches up for 90 more, then StraightenPlane unrolls for 90: 270
	/// frames, or 9 s at 30 fps.
	/// </summary>
	private void TurnLeft ()
	{
		transform.Rotate (new Vector3 (0.0f, 0.0f, 1.0f));// Rotate the plane 
		turn ++;// Keep track of how much the plane has turn
		if (turn >= 90)// 90-degree turn
		{
            turnLeft = false;// Turn toggle off
            turnUp = true;// Turn on the toggle to have the plane level back to horizontal flight
            turn = 0;// Set the turn counter back
            turnID = 2;
        }
	}

	private void TurnRight ()
	{
		transform.Rotate (new Vector3 (0.0f, 0.0f, -1.0f));// Rotate the plane 
		turn ++;// Keep track of how much the plane has turn
		if (turn >= 90) // 90-degree turn
		{
			turnRight = false;// Turn toggle off
			turnUp = true; 		// Turn on the toggle to have the plane level back to horizontal flight
			turn = 0; 			// Set the turn counter back
			turnID = 1;
		}
	}

	/// <summary>
	/// Ends with turn at 90, giving StraightenPlane 90 steps. For turnID 1 and 2 those steps undo
	/// the roll and leave the pitch; for 3 and 5 they undo the pitch.
	/// </summary>
	private void TurnUp ()
	{
		transform.Rotate (new Vector3 (-1.0f, 0.0f, 0.0f));// Rotate the plane 
		turn ++; 			// Keep track of how much the plane has turn
		if (turn >= 90) 	// 90-degree turn
		{
			turnUp = false;	// Turn toggle off
			straghtenPlane = true; // Turn on the toggle to have the tail steady, and the plane back to horizontal flight
			turn = 90; 		// Set the turn counter back
		}
	}

	/// <summary>
	/// Half the depth of TurnUp: 45 frames down, then 45 frames of StraightenPlane for turnID 4.
	/// </summary>
	private void TurnDown ()
	{
		transform.Rotate (new Vector3 (1.0f, 0.0f, 0.0f));// Rotate the plane 
		turn ++;// Keep track of how much the plane has turn
		if (turn >= 45) // 45-degree
		{
			turnDown = false;// Turn toggle off
			straghtenPlane = true; // Turn on the toggle to have the tail steady, and the plane back to horizontal flight
			turn = 45;		// Set the turn counter back
		}
	}

	private void EvasiveManeuver () // This function was in the works to add a little spice to the enemy planes. Never got to it though.... or the Engineers didn't like it for some reason
	{
		transform.Rotate (new Vector3 (0.0f, 0.0f, 1.0f));
		turn += 3;
		if (turn >= 360)
			turnUp = false;
	}

	/// <summary>
	/// Removes one degree per frame until turn drops below 1. turnID 5 also restores the speed to
	/// tempSpeed, which is 30.
	/// </summary>
	private void StraightenPlane ()// This function stabilizes the plane after turning. This is here to straightening the tail after a plane is turned. It simulates SPIN 
	{								//(stabilization process) for the 3d plane
		if (turnID == 1) { //turn right was true
			transform.Rotate(new Vector3(0.0f, 0.0f, 1.0f));// Rotate the plane to straighten the tail wing
			turn --;						// Keep track of how much the plane has turn
		} else if (turnID == 2) { //turn left was true
			transform.Rotate(new Vector3(0.0f, 0.0f, -1.0f));// Rotate the plane to straighten the tail wing
			turn --;						// Keep track of how much the plane has turn
		} else if (turnID == 3) { //turn up was true
			transform.Rotate (new Vector3 (1.0f, 0.0f, 0.0f));// Rotate the plane to straighten the tail wing
			turn --;						// Keep track of how much the plane has turn
		} else if (turnID == 4) { //turn down was true
			transform.Rotate (new Vector3 (-1.0f, 0.0f, 0.0f));// Rotate the plane to straighten the tail wing
			turn --;						// Keep track of how much the plane has turn
		} else if (turnID == 5) { //turn up was activated via Evasive Maneuver
			transform.Rotate(new Vector3(1.0f, 0.0f, 0.0f));// Rotate the plane to straighten the tail wing
			turn --;						// Keep track of how much the plane has turn
		}

		if (turn < 1) {// Plane has stabilized out
			straghtenPlane = false;// Toggle off so the plane can continue horizontal flight
			if (turnID == 5)// Was an evasive Maneuver? Then reset the speed back to original thrust
				enemySpeed = tempSpeed;
			turnID = 0; // Reset the turnID back to undectected plane movements
		}	
	}

	/// <summary>
	/// Compares Euler angles within 40 degrees either way on pitch and yaw, across the 0/360 seam.
	/// For example, an own yaw of 10 sees targets whose yaw lies between 330 and 50.
	/// </summary>
	private void CheckTargetInSight (Vector3 rot) // Determine if the target is directly in front of the enemy plane.
	{
		if (Mathf.DeltaAngle(transform.eulerAngles.x, rot.x) < 40)
		{
			if (Mathf.DeltaAngle(transform.eulerAngles.x, rot.x) > -40)
			{
				if (Mathf.DeltaAngle(transform.eulerAngles.y, rot.y) < 40)
				{
					if (Mathf.DeltaAngle(transform.eulerAngles.y, rot.y) > -40)// Only turn on if all cnditions above are satisfied.
						targetInSight = true;
					else
						targetInSight = false;
				}
				else
					targetInSight = false;
			}
			else
				targetInSight = false;
		}
		else
			targetInSight = false;
	}

	/// <summary>
	/// Fires only while the launcher mesh is shown. Hiding it makes the missile look detached, and
	/// LateUpdate shows it again 5 s later.
	/// </summary>
	private void FireMissile ()
	{
		if (launcher.renderer.enabled) { // The missile is visible and a missile shoudl be glued onto the plane
			launcher.renderer.enabled = false; // Unglue the missile by making it look invisible
			Rigidbody temp = (Rigidbody) Instantiate (missile, launcher.transform.position, launcher.transform.rotation);// Make a copy of a real missile and make it visible.
			if(temp.GetComponent<EnemyMissileScript>() != null)// The missile has a script
				temp.GetComponent<EnemyMissileScript>().missileSpeed = missileSpeed;// Set the speed of the missile
			temp.GetComponent<EnemyMissileScript>().target = target.transform;// Set the target to the missile for tracking
			temp.GetComponent<EnemyMissileScript>().damping = damp;// Set the damping speed for the tracking
			// Keeps the new missile from colliding with the jet that fired it.
			Physics.IgnoreCollision(temp.collider, collider);// Ignore collisions
			missileShotTime = Time.timeSinceLevelLoad;// Get the time
		}
	}

	/// <summary>
	/// Each shot leaves from one of the five launchers, picked at random, and only while launch is
	/// on.
	/// </summary>
	private void FireBullet ()
	{
		if (launch) {// Launch command is active because it is near the target
			int triggerSingles; // Trigger which is the bulets that will be fired

			triggerSingles = Random.Range (1, 6);
			if (bulletShotTime + bulletFireDelay < Time.time) {
				switch (triggerSingles) // Fire all the bullets
				{
				case 1:
					Rigidbody temp = (Rigidbody) Instantiate (bullet, launcher_0.transform.position, launcher_0.transform.rotation); // Make a copy of a real bullet and make it visible.
					// The velocity is the launcher's forward axis in world space, times
					// bulletSpeed.
					temp.velocity = launcher_0.transform.TransformDirection (Vector3.forward * bulletSpeed);// Apply initial speed
					bulletShotTime = Time.timeSinceLevelLoad;// Set the time
					Physics.IgnoreCollision (temp.collider, collider);// Ignore collision
					break;
				case 2:
					temp = (Rigidbody) Instantiate (bullet, launcher_1.transform.position, launcher_1.transform.rotation); // Make a copy of a real bullet and make it visible.
					temp.velocity = launcher_1.transform.TransformDirection (Vector3.forward * bulletSpeed); // Apply initial speed
					bulletShotTime = Time.timeSinceLevelLoad;// Set the time
					Physics.IgnoreCollision (temp.collider, collider);// Ignore collision
					break;
				case 3:
					temp = (Rigidbody) Instantiate (bullet, launcher_2.transform.position, launcher_2.transform.rotation); // Make a copy of a real bullet and make it visible.
					temp.velocity = launcher_2.transform.TransformDirection (Vector3.forward * bulletSpeed); // Apply initial speed
					bulletShotTime = Time.timeSinceLevelLoad;// Set the time
					Physics.IgnoreCollision (temp.collider, collider);// Ignore collision
					break;
				case 4:
					temp = (Rigidbody) Instantiate (bullet, launcher_3.transform.position, launcher_3.transform.rotation); // Make a copy of a real bullet and make it visible.
					temp.velocity = launcher_3.transform.TransformDirection (Vector3.forward * bulletSpeed); // Apply initial speed
					bulletShotTime = Time.timeSinceLevelLoad;// Set the time
					Physics.IgnoreCollision (temp.collider, collider);// Ignore collision
					break;
				case 5:
					temp = (Rigidbody) Instantiate (bullet, launcher_4.transform.position, launcher_4.transform.rotation);// Make a copy of a real bullet and make it visible.
					temp.velocity = launcher_4.transform.TransformDirection (Vector3.forward * bulletSpeed); // Apply initial speed
					bulletShotTime = Time.timeSinceLevelLoad;// Set the time
					Physics.IgnoreCollision (temp.collider, collider);// Ignore collision
					break;
				default:
					break;
				}
			}
		}
	}

	/// <summary>
	/// Same five choices as the chase decision. Setting timeOfLastChoice delays the next chase
	/// choice by choiceDelay.
	/// </summary>
	public void GoFar ()// allow the player to get away
	{// go far
        int turnChecker = UnityEngine.Random.Range(1, 6); 
		switch (turnChecker) {
		case 1:
			turn = 0;// Reset the turn counter
			turnRight = true;// Turn the plane right
			break;
		case 2:
			turn = 0; // Reset the turn counter
			turnLeft = true;// Turn the plane left
			break;
		case 3:
			turn = 0; // Reset the turn counter
			turnUp = true;// Turn the plane north
			turnID = 3; // Use the turnID for later correcting the plane back to level flight
			break;
		case 4:
			turn = 0; // Reset the turn counter
			turnDown = true;// Turn the plane south
			turnID = 4; // Use the turnID for later correcting the plane back to level flight
			break;
		case 5:
			turn = 0;			
			turnUp = true; // Turn the plane north
			turnID = 5;			
			break;
		default:
			break;
		}
		timeOfLastChoice = Time.timeSinceLevelLoad;// Get the time
	}

	/// <summary>
	/// Mirrors the HP block in OnCollisionEnter; Update also calls it when the jet sinks below y 0.
	/// </summary>
	public void DestroyJet ()// Destroys the jet and counts the kill
	{
		GameStatistics gameStats = GameStatistics.GetInstance("MovingEnemyScript");
		if(isPrimary == false)
			gameStats.increaseSecondaryKillCount();
		else if(isPrimary == true)
			gameStats.increasePrimaryKillCount();

		if (hpCylinder != null)
			Destroy (hpCylinder.gameObject);

		if (deathParticle != null)
			Instantiate (deathParticle, gameObject.transform.position, gameObject.transform.rotation);

		gameStats.numberOfJetsDestroyed ++;
		gameStats.showTargetDestroyed = true;
		target.GetComponent<Controls>().enemy_1 = null;
		HP = 100;
		gameObject.transform.parent.gameObject.SetActive (false);
		if (gameStats.level != 13)
			Destroy (gameObject);
	}
}
