/*
 * Runs one level's flow in a Unity scene, driven by flags on the shared GameStatistics object.
 * Start sets Time.timeScale to 0, turns on the intro camera and fills the HUD texts in English or
 * Russian. Each LateUpdate reads stats flags (gameState, showControls, nukeUsed, resumed,
 * shakeCamera) and switches cameras, HUD visibility, briefing audio and the end-of-mission state
 * to match. Finishing the primary targets either opens a secondary briefing, with extra tanks and
 * added time, or ends the mission. SetCamera maps stats.cameraInUse to a camera, and calculateTime
 * turns the time budget into a countdown. Start must run first, because it assigns stats.
 */
using UnityEngine;

public class Comunicator : MonoBehaviour {
	/// <summary>
	/// Grows only in the gameState 4 branch, where it gates setting isMissionStateConfirmed and the
	/// timeScale freeze.
	/// </summary>
	private float endCount;
	private int minutes ;
	private int seconds ;
	
	/// <summary>
	/// Time budget in seconds, counted down from level load by calculateTime. When the secondary
	/// phase opens, secondarySeconds is added: 300 + 120 makes 420 s, so the countdown runs to 7:00
	/// after load.
	/// </summary>
	public  int primarySeconds;
	public  int secondarySeconds;
	/// <summary>
	/// Briefing lengths in seconds. They are compared against Time.time, counting from timeKeeper
	/// and timeKeeper_2.
	/// </summary>
	public  float primaryBreifingTime;
	public  float secondaryBreifingTime;
	 
	public Camera closeCam;
	public Camera farCam;
	public Camera fpsCam;
	public Camera introCam;
	public Camera introCam_2;
	public Camera endingCamScudLaunch;
	

	public int numberOfPrimaryTargets;
	public int numberOfSecondaryTargets;
	/// <summary>
	/// Chooses per-level branches. 0 and 13 count jets destroyed, 7 keeps a fixed top-left text, 9
	/// also toggles each gameplay camera's first child, 6 skips the secondary briefing, and 4
	/// starts with the plane moving.
	/// </summary>
	public  int level;

	private GameStatistics stats;

	public GUIText levelCompleteText;
	public bool SecondaryLevelExists = false;
	public bool IsPrimaryLevelComplete = false;
	public bool IsSecondaryLevelComplete = false;
 
	public GameObject tank;
    public GameObject tank1;
	public GameObject tank2;
	public GameObject tank3;
	public GameObject tank4;
	public GameObject tank5;

	/// <summary>
	/// Time.time when the primary briefing began. SkipButtonPressed sets it to 0.
	/// </summary>
	public float timeKeeper;
	/// <summary>
	/// Time.time when the secondary briefing began, used with secondaryBreifingTime.
	/// </summary>
	public float timeKeeper_2;
	
	
	public GUITexture skip;

	public GUIText topLeftMessage;
	
	public string topLeftMessageText ;
	public string topLeftMessageTextRussian ;
	public string topLeftSecondMessageText;
	public string topLeftSecondMessageTextRussian;

	public GUIText topRightMessage;

	public string topRightMessageText;
	public string topRightMessageTextRussian;
	public string topRightSecondText;
	public string topRightSecondTextRussian;

	public GUIText bottomRightMessage;
	
	public string bottomRightMessageText;
	public string bottomRightMessageTextRussian;
	public string secondaryRightMessageText;
	public string secondaryRightMessageTextRussian;

	public AudioClip secondaryBreifingSound;
	public AudioSource secondaryBreifingSource;
	/// <summary>
	/// Set when gameState 0 pauses the secondary briefing. Playback resumes once gameState is 1
	/// again and sound effects are on.
	/// </summary>
	private bool isSoundPaused;
	/// <summary>
	/// Set inside the ad and leaderboard blocks so that they run at most once, whether the mission
	/// ends in failure or completion.
	/// </summary>
	bool confirm = false;
	public Camera nukeCam;
	public GameObject nuke;
	/// <summary>
	/// timeSinceLevelLoad when the nuke sequence began. Ten seconds later every target counts as
	/// destroyed.
	/// </summary>
	private float nukeStartTime;

	
	public GameObject enemyIndicatorsPrimary;
	public GameObject enemyIndicatorsSecondary;
	/// <summary>
	/// Indexed by stats.slectedJetId in SelectJet.
	/// </summary>
	public GameObject[] jets;

	void Start () {

		// Keeps the device screen from dimming during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Caches an interstitial ad so the later showInterstitial calls in LateUpdate have one
		// ready.
		Chartboost.CBBinding.cacheInterstitial ("Default");

		// Every other method reads stats, so nothing may touch it before this line.
		stats = GameStatistics.GetInstance("Comunicator");

		stats.level= level;

		// Needs stats assigned, because the jet index comes from it.
		SelectJet ();
		// The camera objects are activated but their Camera components are disabled below, so only
		// introCam renders. SetCamera later flips just the enabled flags.
		farCam.gameObject.SetActive(true);
		closeCam.gameObject.SetActive(true);
		fpsCam.gameObject.SetActive(true);
		Time.timeScale = 0;

		farCam.enabled = false;
		// On level 9 each gameplay camera has a first child that is shown and hidden together with
		// it.
		if (stats.level == 9) {
			farCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);	
		}
		fpsCam.enabled = false;
		closeCam.enabled = false;
		if (stats.level == 9) {
			closeCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);	
		}
		introCam.enabled = true;
		introCam_2.enabled = false;
		
		// Start of the primary briefing, checked against primaryBreifingTime in LateUpdate.
		timeKeeper = Time.time;

		if (level == 4) {
			stats.movePlane = true;
		} else {
			stats.movePlane = false;
		}
		
		
		// Defaults to closeCam so that the skip-button hit test has a camera during the intro.
		stats.currentCamera = closeCam;
        stats.setNumberOfPrimaryTargets(numberOfPrimaryTargets);
        stats.setNumberOfSecondaryTargets(numberOfSecondaryTargets);
		
		
		
		// playerLanguage 0 selects English and 1 Russian. Any other value leaves the text as set
		// in the scene.
		if( stats.playerLanguage == 0)
		{levelCompleteText.text = "Mission Complete";}
		else if( stats.playerLanguage == 1)
		{levelCompleteText.text = "Миссия выполнена";}
		
		
		// Font size follows screen width. At 960 px wide it is 960/48 = 20.
		levelCompleteText.fontSize=Screen.width/48;
		
		levelCompleteText.gameObject.SetActive(false);
		
		// The skip button covers 1/7.5 of the width and 1/11 of the height. At 1280x720 that is
		// about 170.7 x 65.5 px.
		skip.pixelInset=new Rect(0,0,Screen.width/7.5f,Screen.height/11f);
		
		
			
		stats.introCam = introCam;
		// Translate adds these offsets to the current position, which a GUIText reads in viewport
		// units.
		topLeftMessage.transform.Translate(0.01f,0.99f,0);
		// Level 0 shows a jet tally, level 7 shows only the label, and every other level shows
		// destroyed/total, for example "label : 2/5".
		if(level == 0)
		{	
			if(stats.playerLanguage == 0)
			{topLeftMessage.text = topLeftMessageText +" : "+ stats.numberOfJetsDestroyed;}
			else if(stats.playerLanguage == 1)
			{topLeftMessage.text = topLeftMessageTextRussian +" : "+stats.numberOfJetsDestroyed;}
		}
		else if(level == 7)
		{
			if(stats.playerLanguage == 0)
			{topLeftMessage.text = topLeftMessageText;}
			else if(stats.playerLanguage == 1)
			{topLeftMessage.text = topLeftMessageTextRussian;}
		}
		else if(level != 7 && level != 0)
		{
			if (stats.playerLanguage == 0)
			{topLeftMessage.text = topLeftMessageText +" : "+stats.NumberOfPrimaryTargetsDestroyed+"/"+numberOfPrimaryTargets;}
			else if(stats.playerLanguage == 1)
			{topLeftMessage.text = topLeftMessageTextRussian +" : "+stats.NumberOfPrimaryTargetsDestroyed+"/"+numberOfPrimaryTargets;}
		}
		topLeftMessage.fontSize=Screen.width/48;

		topRightMessage.transform.Translate(0.62f,0.99f,0);
		if(stats.playerLanguage == 0)
		{topRightMessage.text = topRightMessageText;}
		else if(stats.playerLanguage == 1)
		{topRightMessage.text = topRightMessageTextRussian;}
		topRightMessage.fontSize=Screen.width/48;

		bottomRightMessage.transform.Translate(0.02f,0.05f,0);
		if(stats.playerLanguage == 0)
		{bottomRightMessage.text = bottomRightMessageText;}
		else if(stats.playerLanguage == 1)
		{bottomRightMessage.text = bottomRightMessageTextRussian;}
		bottomRightMessage.fontSize=Screen.width/48;
		// The briefing source is created at runtime. It gets a clip only if one is assigned in the
		// inspector.
		secondaryBreifingSource = gameObject.AddComponent<AudioSource>();
		if (secondaryBreifingSound != null) {
		secondaryBreifingSource.clip = secondaryBreifingSound;
		}
		secondaryBreifingSource.loop = false;
	
	}


	void Update () {
		
	}


	void LateUpdate () {



		// On jet levels this copies the primary target count into the destroyed counter once
		// enough jets are down, which feeds the completion check below.
		if (stats.numberOfJetsDestroyed == stats.NumberOfPrimaryTargets) {
			stats.NumberOfPrimaryTargetsDestroyed = stats.NumberOfPrimaryTargets;
		}

		// A nuke silences the secondary briefing. Volume 0 also keeps later Play calls inaudible.
		if (stats.isNuked && secondaryBreifingSource.isPlaying) {
			secondaryBreifingSource.Stop();
			secondaryBreifingSource.volume = 0;
		}


		// Starts a shake on the current camera once per shakeCamera period, and disables it when
		// the flag clears.
		if(stats.shakeCamera == true && !gameObject.GetComponent<CameraShakeScript>().enabled){

			gameObject.GetComponent<CameraShakeScript>().camTransform = stats.currentCamera.transform;
			gameObject.GetComponent<CameraShakeScript>().shake = 5f;
			gameObject.GetComponent<CameraShakeScript>().shakeAmount = 3f;
			gameObject.GetComponent<CameraShakeScript>().enabled = true;
		}
		else if(stats.shakeCamera == false && gameObject.GetComponent<CameraShakeScript>().enabled){
			gameObject.GetComponent<CameraShakeScript>().enabled = false;
		}

		// Runs only once, because the nuke object stays active after this. It hides the gameplay
		// cameras and the ending camera in favour of nukeCam.
		if (stats.nukeUsed && nuke.gameObject.activeSelf==false) {

			nuke.gameObject.SetActive(true);

			closeCam.enabled = false;
			if (stats.level == 9) {
				closeCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);	
			}
			farCam.enabled = false;
			if (stats.level == 9) {
				farCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);	
			}
			fpsCam.enabled = false;
			endingCamScudLaunch.gameObject.SetActive(false);
			nukeCam.gameObject.SetActive(true);
			nukeStartTime = Time.timeSinceLevelLoad;
			transform.GetComponent<HideEverything>().enabled = true;
		}
		// Ten seconds into the nuke, both counters are set to their totals. The primary-completion
		// and secondary-completion checks below then fire.
		if (stats.nukeUsed && (nukeStartTime+10) < Time.timeSinceLevelLoad ) {
			stats.NumberOfPrimaryTargetsDestroyed = numberOfPrimaryTargets;
			stats.NumberOfSecondaryTargetsDestroyed = numberOfSecondaryTargets;
		}

		// After a resume, the camera chosen in stats.cameraInUse is re-applied.
		if (stats.resumed == true) {
			SetCamera(); 
			stats.resumed = false;
		}
		
		// HUD texts and indicators follow showControls. Secondary indicators appear only once the
		// primary phase is complete.
		if (stats.showControls == true) {
			if(topLeftMessage.enabled == false){
				topLeftMessage.enabled = true;
			}
			if(topRightMessage.enabled == false){
				topRightMessage.enabled = true;
			}
			if(bottomRightMessage.enabled == false){
				bottomRightMessage.enabled = true;
			}
			enemyIndicatorsPrimary.SetActive(true);

			if (IsPrimaryLevelComplete) {
				enemyIndicatorsSecondary.SetActive(true);
			}
		}
		else if(stats.showControls == false){
			if(topLeftMessage.enabled == true){
				topLeftMessage.enabled = false;
			}
			if(topRightMessage.enabled == true){
				topRightMessage.enabled = false;
			}
			if(bottomRightMessage.enabled == true){
				bottomRightMessage.enabled = false;
			}
			enemyIndicatorsSecondary.SetActive(false);
			enemyIndicatorsPrimary.SetActive(false);
			
		}
		
		// gameState 1 updates the countdown and HUD texts. 0 hides the texts and pauses audio, 3
		// deactivates them, and 4 shows the failure message.
		if(stats.gameState == 1){
			
			calculateTime();
			
			if( !stats.IsPrimaryLevelComplete&& stats.level!=7 && stats.level!=0){
				
				if(stats.playerLanguage==0)
				{topLeftMessage.text = topLeftMessageText +"  :  "+stats.NumberOfPrimaryTargetsDestroyed+"/"+numberOfPrimaryTargets;}
				else if(stats.playerLanguage==1)
				{topLeftMessage.text = topLeftMessageTextRussian +"  :  "+stats.NumberOfPrimaryTargetsDestroyed+"/"+numberOfPrimaryTargets;}
				
			}
			
			// After primary completion, the secondary tally replaces the primary one.
			if(IsPrimaryLevelComplete && SecondaryLevelExists &&stats.level!=7){
				if(stats.playerLanguage==0)
				{topLeftMessage.text = topLeftSecondMessageText + "  :  " + stats.NumberOfSecondaryTargetsDestroyed+"/"+numberOfSecondaryTargets;}
				else if(stats.playerLanguage==1)
				{topLeftMessage.text = topLeftSecondMessageTextRussian + "  :  " + stats.NumberOfSecondaryTargetsDestroyed+"/"+numberOfSecondaryTargets;}
			}

			// Levels 0 and 13 override both texts above with the jet count.
			if(stats.level == 0 || stats.level == 13)
			{
				if(stats.playerLanguage == 0)
				{topLeftMessage.text = topLeftMessageText +" : "+stats.numberOfJetsDestroyed;}
				else if(stats.playerLanguage == 1)
				{topLeftMessage.text = topLeftMessageTextRussian +" : "+stats.numberOfJetsDestroyed;}
			}

			// Seconds are not zero-padded, so 3 min 5 s shows as "3:5".
			if(stats.level != 7 && stats.level != 8 && stats.level != 9 && stats.level != 10 && stats.level != 13)
			{
				if(stats.playerLanguage == 0)
				{topRightMessage.text = topRightMessageText + "  -  "+minutes+":"+seconds;}
				else if(stats.playerLanguage == 1)
				{topRightMessage.text = topRightMessageTextRussian +"  -  "+minutes+":"+seconds;}
			}

			
			if(isSoundPaused && stats.isSoundFxOn){
				secondaryBreifingSource.Play ();
				isSoundPaused = false;
			}

		}
		else if(stats.gameState == 0){
			topLeftMessage.enabled = false;
			topRightMessage.enabled = false;
			bottomRightMessage.enabled = false;
			if(secondaryBreifingSource.isPlaying){
				secondaryBreifingSource.Pause();
				isSoundPaused = true;
			}
		}
		else if(stats.gameState == 3){
			topLeftMessage.gameObject.SetActive(false);
			topRightMessage.gameObject.SetActive(false);
			bottomRightMessage.gameObject.SetActive(false);
			secondaryBreifingSource.Stop ();

		}
		else if(stats.gameState == 4 && !confirm){
			topLeftMessage.gameObject.SetActive(false);
			topRightMessage.gameObject.SetActive(false);
			bottomRightMessage.gameObject.SetActive(false);
			stats.showControls = false;
			secondaryBreifingSource.Stop ();
			// The failure message reuses the completion text object.
			levelCompleteText.text = stats.missionFailMessage;
			levelCompleteText.gameObject.SetActive(true);
			stats.SaveDataToFile();
			endCount = endCount + 0.001f;
			if(endCount > 0){stats.isMissionStateConfirmed = true; Time.timeScale = 0; }

				if(confirm == false && stats.isInappDone == false && Application.platform == RuntimePlatform.Android){

					// Random.Range with int arguments excludes 3. Values 0 and 1 show an
					// interstitial and 2 does not, so ads appear about two times in three.
					int i = Random.Range(0,3);
					if(i == 0){
						Chartboost.CBBinding.showInterstitial("Default");
					}
					else if(i == 1){

						Chartboost.CBBinding.showInterstitial("Default");
					}
         		   // The score posted is Time.time truncated to an int.
         		   stats.PostAndStoreScoreToLeaderboard((int) Time.time);
					confirm = true;
				}
			
		}
		
		// The skip controls work only while the intro camera renders: key "i", joystick button 12,
		// or a touch that begins inside the skip rectangle.
		if(introCam.enabled == true){
			
			if(Moga_Input.GetKeyUp("i") ||  Moga_Input.GetKeyUp(KeyCode.Joystick1Button12))
			{SkipButtonPressed();}
			if(Moga_Input.touchCount> 0)
			{
				if(Moga_Input.GetTouch(0).phase==TouchPhase.Began)
				{
					// The skip object's viewport position is converted to screen pixels through
					// the current camera. The pixelInset width and height then extend it, since
					// the inset origin is 0,0.
					if(Moga_Input.GetTouch(0).position.x> stats.currentCamera.ViewportToScreenPoint(skip.transform.position).x)
					{
						if(Moga_Input.GetTouch(0).position.x<(stats.currentCamera.ViewportToScreenPoint(skip.transform.position).x+ skip.pixelInset.width))
						{
							if(Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(skip.transform.position).y )
							{
								if(Moga_Input.GetTouch(0).position.y < (stats.currentCamera.ViewportToScreenPoint(skip.transform.position).y + skip.pixelInset.height))
								{
									SkipButtonPressed();
								}
							}
						}
					}
				}
			}
		}
		// When the briefing runs out, the result matches the skip button, except the briefing
		// audio is not muted.
		if((timeKeeper+primaryBreifingTime) < Time.time&& introCam.enabled == true)
		{
			
			introCam.enabled = false;
			SetCamera();
			stats.movePlane=true;
			stats.showControls = true;
			stats.godMode=false;
			skip.gameObject.SetActive(false);
		}
		// Checked each frame a key is held, so SetCamera re-runs continuously while 1, 2 or 3 is
		// down.
		if(Moga_Input.GetKey("1"))
		{
			 stats.cameraInUse =1;
			SetCamera(); 
		}
		else if(Moga_Input.GetKey("2"))
		{
			 stats.cameraInUse =2;
			SetCamera(); 
		}
		else if(Moga_Input.GetKey("3"))
		{
			 stats.cameraInUse =3;
			SetCamera(); 
		}

        // Fires once, because IsPrimaryLevelComplete is set right after. Without a secondary
        // phase, completion is handled in the block further down.
        if (stats.NumberOfPrimaryTargetsDestroyed == stats.NumberOfPrimaryTargets && IsPrimaryLevelComplete == false)
        {
			
			IsPrimaryLevelComplete = true;

            if(SecondaryLevelExists == true)
            {
                // Level 6 skips the second briefing. It only adds time and swaps the bottom-right
                // text.
                if(stats.level !=6)
                {
                    if(tank!=null)
                        tank.SetActive(true);
                    if(tank1 !=null)
                        tank1.SetActive(true);
                    if(tank2 !=null)
                        tank2.SetActive(true);
                    if(tank3!=null)
                        tank3.SetActive(true);
                    if(tank4!=null)
                        tank4.SetActive(true);
                    if(tank5!=null)
                        tank5.SetActive(true);
                    farCam.enabled = false;
                    if (stats.level == 9) {
                        farCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);	
                    }
                    fpsCam.enabled = false;
                    closeCam.enabled = false;
                    if (stats.level == 9) {
                        closeCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);	
                    }
                    introCam.enabled = false;
                    // The second intro camera is activated and enabled. godMode stays on until its
                    // timeout in the block below.
                    introCam_2.gameObject.SetActive(true);
                    introCam_2.enabled = true;
                    stats.showControls = false;
                    timeKeeper_2 = Time.time;
                    stats.movePlane=false;
                    stats.godMode=true;
                    // Adds the secondary time to the countdown budget, which calculateTime reads
                    // as primarySeconds.
                    primarySeconds = primarySeconds + secondarySeconds;
                    if(stats.playerLanguage==0)
                    {bottomRightMessage.text = secondaryRightMessageText;}
                    else if(stats.playerLanguage==1)
                    {bottomRightMessage.text = secondaryRightMessageTextRussian;}
                    if (stats.isSoundFxOn && !stats.nukeUsed) {
                        secondaryBreifingSource.Play ();}
                    enemyIndicatorsSecondary.SetActive(true);
                    enemyIndicatorsPrimary.SetActive(false);
                }
                if (stats.level == 6) {
                    primarySeconds = primarySeconds + secondarySeconds;
                    if(stats.playerLanguage==0)
                    {bottomRightMessage.text = secondaryRightMessageText;}
                    else if(stats.playerLanguage==1)
                    {bottomRightMessage.text = secondaryRightMessageTextRussian;}
                    // Blanks the stored English text after it has been shown, so this branch
                    // cannot show it again.
                    secondaryRightMessageText = " ";
                }
            }

        }
		
		
		
		// isLevelConfirmed stops this whole block once a completion has been recorded.
		if(stats.isLevelConfirmed == false && IsPrimaryLevelComplete ==true)
		{
			if((timeKeeper_2+secondaryBreifingTime) < Time.time && introCam_2.enabled ==true)
			{
				
				introCam_2.enabled = false;
				SetCamera();
				stats.showControls = true;
				stats.movePlane=true;
				stats.godMode=false;
			}
			if(SecondaryLevelExists )
			{
				
				// Requires exact equality, so a counter that overshoots the total never completes
				// the level here.
				if(stats.NumberOfSecondaryTargetsDestroyed == stats.NumberOfSecondaryTargets)
				{
					IsSecondaryLevelComplete = true;
					levelCompleteText.gameObject.SetActive(true);
                    stats.isLevelConfirmed = true;
                    stats.gameState = 3;
					stats.isMissionStateConfirmed = true;
					stats.showControls = false;

					if(confirm == false && stats.isInappDone==false && Application.platform == RuntimePlatform.Android){
						int i = Random.Range(0,3);
						if(i == 0){
							Chartboost.CBBinding.showInterstitial("Default");

						}
						else if(i == 1){

                            Chartboost.CBBinding.showInterstitial("Default");
						}
         		       stats.PostAndStoreScoreToLeaderboard((int) Time.time);
						confirm = true;
					}
					stats.SaveDataToFile();
					Time.timeScale = 0;}
				
				
			}
			else if(SecondaryLevelExists == false)
			{
				levelCompleteText.gameObject.SetActive(true);
				stats.showControls = false;
				stats.gameState = 3;
				stats.isMissionStateConfirmed = true;

				if(confirm == false && stats.isInappDone==false && Application.platform == RuntimePlatform.Android){
					int i = Random.Range(0,3);
					if(i == 0){
						Chartboost.CBBinding.showInterstitial("Default");

					}
					else if(i == 1){

                        Chartboost.CBBinding.showInterstitial("Default");
					}
         		   stats.PostAndStoreScoreToLeaderboard((int) Time.time);
					confirm = true;
				}
				stats.SaveDataToFile();
				Time.timeScale = 0;
				stats.isLevelConfirmed = true;
				
				
				
			}
			
		}   
		
	}

	/// <summary>
	/// Values 1, 2 and 3 select the close, far and first-person cameras. Any other value changes
	/// nothing, and currentCamera keeps its previous camera.
	/// </summary>
	public void SetCamera()
	{
		if(stats.cameraInUse == 1)
		{
			
			
			
			closeCam.enabled = true;
			if (stats.level == 9) {
				closeCam.gameObject.transform.GetChild(0).gameObject.SetActive(true);	
			}
			
			farCam.enabled = false;
			if (stats.level == 9) {
				farCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);	
			}
			fpsCam.enabled = false;
			
			
			stats.currentCamera = closeCam;
			
			
			
		}
		
		else if(stats.cameraInUse == 2)
		{
			
			closeCam.enabled = false;
			if (stats.level == 9) {
				closeCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);	
			}
			farCam.enabled = true;
			if (stats.level == 9) {
				farCam.gameObject.transform.GetChild(0).gameObject.SetActive(true);	
			}
			fpsCam.enabled = false;
			
			stats.currentCamera = farCam;
			
		}
		
		else if(stats.cameraInUse == 3)
		{
			closeCam.enabled = false;
			if (stats.level == 9) {
				closeCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);	
			}
			farCam.enabled = false;
			if (stats.level == 9) {
				farCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);	
			}
			
			fpsCam.enabled = true;
			
			stats.currentCamera = fpsCam;
			
			
		}
		
	}
	
	/// <summary>
	/// Splits the time since load and the budget into minutes and seconds, then subtracts to get
	/// the remaining time. Once time runs out, minutes go negative.
	/// </summary>
	public void calculateTime()
	{
		float tempMinute = Time.timeSinceLevelLoad;
		minutes=(int)tempMinute/60;
		seconds= ((int)tempMinute%60);

		int tempTotalMinute = primarySeconds;
		int tempMinuteTwo = tempTotalMinute / 60;
		int tempSecondTwo = tempTotalMinute % 60;
		
		
		// A minute is borrowed when the seconds go below zero: with primarySeconds = 300 and 70 s
		// elapsed, minutes = 5-1-1 = 3 and seconds = 0-10+60 = 50, so "3:50" is shown.
		minutes= tempMinuteTwo-minutes;
		seconds = tempSecondTwo-seconds;
		if (seconds < 0) { seconds += 60; minutes--; }

		stats.minutesRemaining = minutes;
		stats.secondsRemaining = seconds;

		// On levels 6 and 0, when 5 s or less remain, the primary destroyed count is forced to 1.
		if ((stats.level == 6 || stats.level == 0) && (! IsPrimaryLevelComplete)) {
			if(seconds <= 5 && minutes <= 0){stats.NumberOfPrimaryTargetsDestroyed = 1;}
		}
		// On level 0, with at most 1 s left (total = minutes*60 + seconds), the whole primary
		// count is marked destroyed. For example, 0:01 gives 1.
		if (stats.level == 0) {
			if((minutes*60)+seconds <= 1 && (! IsPrimaryLevelComplete)){stats.NumberOfPrimaryTargetsDestroyed = stats.NumberOfPrimaryTargets;}
		}

		// Seconds <= 1 with minutes <= 0 is reached when at most one second is left. From then on
		// launchScud and the ending camera are set again on each call while it holds.
		if(seconds <= 1 && minutes <= 0)
		{
			stats.launchScud = true;

			
			closeCam.enabled = false;
			if (stats.level == 9) {
				closeCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);	
			}
			farCam.enabled = false;
			if (stats.level == 9) {
				farCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);	
			}
			fpsCam.enabled = false;
			
			endingCamScudLaunch.gameObject.SetActive(true);
		}
	}

    /// <summary>
    /// Ends the intro the same way the timeout does, and also mutes GUIManager's primary briefing.
    /// Setting timeKeeper to 0 makes the timeout condition true, but introCam is already disabled.
    /// </summary>
    private void SkipButtonPressed()
    {
		stats.godMode =false;
		enemyIndicatorsPrimary.SetActive(true);

        introCam.enabled = false;
		SetCamera();
		stats.movePlane = true;
		stats.showControls = true;
		timeKeeper = 0;
		gameObject.GetComponent<GUIManager>().primaryBreifingSource.volume=0;
		skip.gameObject.SetActive(false);
		// On jet levels, skipping the intro also sets destroyEverything on JetsFormationMovement.
		if (stats.level == 0 || stats.level == 13) {
			gameObject.GetComponent<JetsFormationMovement>().destroyEverything = true;	
		}
    }

	/// <summary>
	/// Activates only the jet at stats.slectedJetId. An index outside the array throws.
	/// </summary>
	public void SelectJet()
	{
		jets[stats.slectedJetId].SetActive(true);

	}
	
}
