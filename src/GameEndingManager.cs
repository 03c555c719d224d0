using UnityEngine;
using System.Collections;

using System.IO;

public class GameEndingManager : MonoBehaviour
{
	private   GameStatistics 	stats						 = null;          // Source of GameStatistics data

	public 	  GUITexture 		missionFailedScreen		 	 = null;          // GUI Texture for mission failed screen
	public 	  GUITexture 		missionAccomplishedScreen	 = null;          // GUI Texture for level accomplished screen
	public 	  GUITexture 		mainMenu					 = null;          // GUI Texture for MainMenu Button
	public 	  GUITexture 		nextLevel					 = null;          // GUI Texture for nextLevel Button
	public 	  GUITexture 		retry						 = null;          // GUI Texture for retry Button
	public 	  GUITexture 		playAgain					 = null;          // GUI Texture for playAgain Button

	public 	  GUIText 			missileFiredText			 = null;          // GUIText for number of missiles fired
	public 	  GUIText 			healthpackUsedText			 = null;          // GUIText for number of health packs used
	public 	  GUIText 			remainingHealthText			 = null;          // GUIText for amount of remaining health
	public 	  GUIText 			targetsDestroyedText		 = null;          // GUIText for number of destroyed targets
	public 	  GUIText 			totalScore					 = null;          // GUIText for Total Score in level

	public    GUITexture		comicBook					 = null;		  // GUITexture for comicBook at the end of level 4
	public    Texture			comicTexture_4_1			 = null;		  // Texture for comicBook at the end of level 4
	public    Texture			comicTexture_4_2			 = null;		  // Texture for comicBook at the end of level 4
	public    Texture			comicTexture_4_3			 = null;		  // Texture for comicBook at the end of level 4
	public    Texture			comicTexture_4_4			 = null;		  // Texture for comicBook at the end of level 4
	public    Texture			comicTexture_10				 = null;		  // Texture for comicBook at the end of level 10
	public 	  GUITexture		next						 = null;		  // GUITexture for next button for reading comic book
	/// <summary>
	/// -1 means no comic has started, 0 to 3 are the level 4 pages, and 4 means the comic is
	/// finished. Play again, main menu and next level check for 4 on levels 4 and 10.
	/// </summary>
	private   int 				nextId						 = -1;		      // Order for current comic page
	private   bool			    isStateConfirmed			 = false;		  // If state is confirmed
	/// <summary>
	/// Ranges from 0.0 to 1.5 while the comic is shown. 20 marks the comic closed.
	/// </summary>
	private   float				sliderValue					 = 1.5f;		  // Value for vertical slider
	public   GUISkin			skin						 = null;		  // Used for vertical slider
	private   float				lastNextTime				 = 0.0f;		  // Used for pause time to prevent multiple clicks

	public	  GUITexture		pointer						 = null;		  // GUITexture Pointer for Error
	/// <summary>
	/// After a failed mission, item 0 means retry.
	/// </summary>
	private   int				mogaEndGameItemId			 = -1;			  // MogaEndGameitem id. -1 = null, 0 = NextLevel, 1 = PlayAgain, 2 = MainMenu.
	private   bool				activateMogaEnd				 = false;		  // Should activateMogaEnd
	private   bool				missionState				 = false;		  // MissionState

	public	  int				tempScore					 = 0;			  // Score to be draw
	public    float				score						 = 0;			  // Actual score

	public    bool				count						 = false;		  // Count till score is reached
	
	public 		GUITexture facebookButton;
	public 		GUITexture googlePlus;
	GameObject facebookObject;
	public GUIText scorePostedMessage;
	
	public GameObject background;
	void Start ()
	{
		stats = GameStatistics.GetInstance ("GameEndingManager");
		background = GameObject.Find("BackgroundFacebook");
		if(stats.playerLanguage == 1) {
			ChangeTexturesToRussian();
		}
		missionFailedScreen.pixelInset 		= new Rect ( 0, 0, ( int )( Screen.width / 1.0f ), ( int )( Screen.height / 1.0f ) );
		missionAccomplishedScreen.pixelInset = new Rect ( 0, 0, ( int )( Screen.width / 1.0f ), ( int )( Screen.height / 1.0f ) ); 
		mainMenu.pixelInset 				= new Rect ( 0, 0, ( int )( Screen.width / 4.40366f ), Screen.height / 2.7467f );
		mainMenu.transform.position 		= new Vector3 ( 0.59f, 0.06f, 0.01f );
		nextLevel.pixelInset 				= new Rect ( 0, 0, Screen.width / 4.403669f, Screen.height /2.74678f );
		nextLevel.transform.position 		= new Vector3 ( 0.59f, 0.55f, 0.01f );
		retry.pixelInset 					= new Rect ( 0, 0, ( int )( Screen.width / 4.40366f ), Screen.height / 2.7467f );
		retry.transform.position 			= new Vector3 ( 0.7f, 0.31f, 0.01f );
		playAgain.pixelInset 				= new Rect ( 0, 0, ( int )( Screen.width / 4.40366f ), Screen.height / 2.7467f );
		playAgain.transform.position 		= new Vector3 ( 0.7f, 0.31f, 0.01f );
		
		missileFiredText.transform.Translate		( 0.34f,	0.66f,	0.00f );
		missileFiredText.text 						= stats.NumberOfMissilesFired+"";
		// Font scales with screen width, so 1280 pixels wide gives size 29.
		missileFiredText.fontSize					= ( int )( Screen.width / 43.63f );
		healthpackUsedText.transform.Translate		( 0.34f,	0.594f,	0.00f );
		healthpackUsedText.text						= stats.NumberOfHealthPacksUsed+"";
		healthpackUsedText.fontSize					= ( int )( Screen.width / 43.63f );
		remainingHealthText.transform.Translate		( 0.34f,	0.528f,	0.00f );
		remainingHealthText.text					= "Health Here";
		remainingHealthText.fontSize				= ( int )( Screen.width / 43.63f );
		targetsDestroyedText.transform.Translate	( 0.34f,	0.465f,	0.00f );
		targetsDestroyedText.text					= ( stats.NumberOfPrimaryTargetsDestroyed + stats.NumberOfSecondaryTargetsDestroyed )+"";
		targetsDestroyedText.fontSize				= ( int )( Screen.width / 43.63f );
		totalScore.transform.Translate				( 0.34f,	0.295f,	0.00f );
		totalScore.text								= "";
		totalScore.fontSize							= ( int )( Screen.width / 43.63f );
		if(comicBook != null) {
			comicBook.pixelInset					= new Rect( 0, -1.5f, Screen.width , Screen.height *2.5f );
		}
		if(next != null) {
			next.pixelInset							= new Rect( 0, 0, Screen.width / 15f , Screen.height / 20f );
		}
		// Must follow the inset and position setup above, since it copies those values into stats
		// for the gamepad pointer.
		GetPositionsAndSizes();

		facebookButton.pixelInset					= new Rect( 0, 0, Screen.width / 3.934f, Screen.height / 18.823f ); 		
		facebookButton.transform.position			= new Vector3 ( 0.02f, 0.04f, facebookButton.transform.position.z );
		
		// Uses the width for both sides, so the button is square.
		googlePlus.pixelInset						= new Rect( 0, 0, Screen.width / 15f, Screen.width / 15f );
		googlePlus.transform.position					= new Vector3 ( 0.91f, 0.04f, googlePlus.transform.position.z );
		facebookObject = GameObject.Find("FacebookObject");
		if(Application.platform == RuntimePlatform.Android) {
			if(Application.platform == RuntimePlatform.Android) {
				facebookObject.GetComponent<FacebookIntegration>().CallFBInit();
			}
		}
		// Integer division happens first, so 1280 gives 26.
		scorePostedMessage.fontSize = Mathf.RoundToInt(Screen.width / 48);
	}
	
	void Update ()
	{
	}
	
	private void LateUpdate ()
	{			
		// The share buttons appear and take touches only once the mission result is confirmed.
		if ( stats.isMissionStateConfirmed ) 
		{
			googlePlus		.gameObject.SetActive(true);
			facebookButton	.gameObject.SetActive(true);
			if ( Moga_Input.touchCount > 0 ) 
			{
				if( Moga_Input.GetTouch(0).phase == TouchPhase.Ended ) 			// Facebook Button		
				{
					if(facebookButton.HitTest(Moga_Input.GetTouch(0).position)) 
					{
						// Both share buttons save a screenshot and open the same native share
						// intent.
						StartCoroutine (saveScreenshotToSDCard(  (string path) => {
						EtceteraAndroid.shareWithNativeShareIntent( "Check this out!" , "F-14 TomCat Ace Skies" , "", path);
					}));
					}
				}
				if( Moga_Input.GetTouch(0).phase == TouchPhase.Ended ) 			// Google Button
				{
					if(googlePlus.HitTest(Moga_Input.GetTouch(0).position)) 
					{
						StartCoroutine (saveScreenshotToSDCard(  (string path) => {
						EtceteraAndroid.shareWithNativeShareIntent( "Check this out!" , "F-14 TomCat Ace Skies" , "", path);
					}));
					}
				}
			}
			// 1 means posted and 2 means failed. Any other value leaves the message hidden.
			if(stats.isShared == 1) {
				scorePostedMessage.text = "Score posted to facebook";
				scorePostedMessage.gameObject.SetActive(true);
			}
			else if(stats.isShared == 2) {
				scorePostedMessage.text = "Failed to Post Score";
				scorePostedMessage.gameObject.SetActive(true);
			}
		}
		if (count && tempScore < score)
		{
			// Eases the shown score toward the target by a tenth of the gap each frame, rounded up
			// so the last steps still reach it. Starting from 0 toward 5000 it shows 500, then
			// 950, then 1355, so the steps shrink as it nears the target.
			tempScore = Mathf.CeilToInt (Mathf.Lerp (tempScore, score, 0.1f));
			totalScore.text	= ""+tempScore;
		}
		// Pause menu choices made with the gamepad are carried out here.
		if ( stats.paused ) 
		{
			if ( stats.mogaPauseMenuItemSelectedId == 1 ) 
			{
				PlayAgainButtonPressed();
			}
			else if ( stats.mogaPauseMenuItemSelectedId == 2 ) 
			{
				MainMenuButtonPressed();
			}
		}
		print(stats.isMissionStateConfirmed+"      "+isStateConfirmed);
		// isStateConfirmed latches, so the result screen or comic is set up once, not every frame.
		if ( stats.isMissionStateConfirmed && !isStateConfirmed ) 
		{
			if( stats.gameState == StatCheckEnum.MissionFailedState )				// Mission Failed State
			{
				isStateConfirmed = true;
				MissionFailed() ;
			}
			else																	// Mission Accomplished State
			{
				isStateConfirmed = true;
				// Levels 4 and 10 show the comic first, and MissionAccomplished runs only after
				// its last page.
				if(stats.level != 4 && stats.level != 10) {							// If not level 4 or 10
				MissionAccomplished() ;
				}
				else {																// If level 4 or 10
					ShowComicBook();
				}
			}
		}
		if ( isStateConfirmed && stats.gameState == StatCheckEnum.MissionFailedState ) 
		{
			if ( Moga_Input.GetKeyUp( "r" ) ) 													// Mission Failed Retry
			{
				GameStatistics.DestroyInstance();
				Application.LoadLevel( stats.level );
			}
			if ( Moga_Input.touchCount > 0 ) 
			{
				if( Moga_Input.GetTouch(0).phase == TouchPhase.Ended ) 
				{
					// Turns the button's viewport position into screen pixels. Its pixelInset
					// starts at 0,0, so the hit box runs from that corner by the inset width and
					// height.
					if ( Moga_Input.GetTouch(0).position.x 	> 	stats.currentCamera.ViewportToScreenPoint ( retry.transform.position ).x						&&
						 Moga_Input.GetTouch(0).position.x 	< 	stats.currentCamera.ViewportToScreenPoint ( retry.transform.position ).x 
															+ retry.pixelInset.width 														&&
						 Moga_Input.GetTouch(0).position.y 	> 	stats.currentCamera.ViewportToScreenPoint ( retry.transform.position ).y						&&
						 Moga_Input.GetTouch(0).position.y 	< 	stats.currentCamera.ViewportToScreenPoint ( retry.transform.position ).y 
															+ retry.pixelInset.height
					   ) 
					{
						GameStatistics.DestroyInstance();
//						Log the screen view in Google Analytics.
						LogScreenToGoogle("RetryButton on "+Application.loadedLevelName);
						Application.LoadLevel( Application.loadedLevelName );
					}
				}
			}
		}
		// Level 10 has no next level button.
		if ( isStateConfirmed && stats.gameState == StatCheckEnum.MissionAccomplishedState && stats.level != 10) 
		{
			if ( Moga_Input.GetKeyUp( "n" ) ) 													// Accomplished level Next
			{
				NextLevelButtonPressed();
			}
			if ( Moga_Input.touchCount > 0 ) 
			{
				if( Moga_Input.GetTouch(0).phase == TouchPhase.Ended ) 
				{
					if ( Moga_Input.GetTouch(0).position.x 	> 	stats.currentCamera.ViewportToScreenPoint ( nextLevel.transform.position ).x						&&
						 Moga_Input.GetTouch(0).position.x 	< 	stats.currentCamera.ViewportToScreenPoint ( nextLevel.transform.position ).x 
															+ nextLevel.pixelInset.width 														&&
						 Moga_Input.GetTouch(0).position.y 	> 	stats.currentCamera.ViewportToScreenPoint ( nextLevel.transform.position ).y						&&
						 Moga_Input.GetTouch(0).position.y 	< 	stats.currentCamera.ViewportToScreenPoint ( nextLevel.transform.position ).y 
															+ nextLevel.pixelInset.height
					   ) 
					{
						NextLevelButtonPressed();
					}
				}
			}
		}
		// Play again also works from the pause menu.
		if ( ( isStateConfirmed && stats.gameState == StatCheckEnum.MissionAccomplishedState ) || stats.paused )	// PlayAgain for AccomplishedMissionState and Pause Menu State
		{
			if ( Moga_Input.GetKeyUp( "p" ) ) 													// Accomplished level PlayAgain
			{
				PlayAgainButtonPressed();
			}
			if ( Moga_Input.touchCount > 0 ) 
			{
				if( Moga_Input.GetTouch(0).phase == TouchPhase.Ended ) 
				{
					if ( Moga_Input.GetTouch(0).position.x 	> 	stats.currentCamera.ViewportToScreenPoint ( playAgain.transform.position ).x						&&
						 Moga_Input.GetTouch(0).position.x 	< 	stats.currentCamera.ViewportToScreenPoint ( playAgain.transform.position ).x 
															+ playAgain.pixelInset.width 														&&
						 Moga_Input.GetTouch(0).position.y 	> 	stats.currentCamera.ViewportToScreenPoint ( playAgain.transform.position ).y						&&
						 Moga_Input.GetTouch(0).position.y 	< 	stats.currentCamera.ViewportToScreenPoint ( playAgain.transform.position ).y 
															+ playAgain.pixelInset.height
					   ) 
					{
						PlayAgainButtonPressed();
					}
				}
			}
		}
		// Main menu works on both result screens and from the pause menu.
		if ( isStateConfirmed || stats.paused ) 											// MainMenu for AccomplishedMissionState, FailedMissionState and Pause Menu State
		{
			if ( Moga_Input.GetKeyUp( "m" ) ) 
			{
				MainMenuButtonPressed();													// Accomplished level MainMenu
			}
		
			if ( Moga_Input.touchCount > 0 ) 
			{
				if( Moga_Input.GetTouch(0).phase == TouchPhase.Ended ) 
				{
					if ( Moga_Input.GetTouch(0).position.x 	> 	stats.currentCamera.ViewportToScreenPoint ( mainMenu.transform.position ).x						&&
						 Moga_Input.GetTouch(0).position.x 	< 	stats.currentCamera.ViewportToScreenPoint ( mainMenu.transform.position ).x 
															+ mainMenu.pixelInset.width 														&&
						 Moga_Input.GetTouch(0).position.y 	> 	stats.currentCamera.ViewportToScreenPoint ( mainMenu.transform.position ).y						&&
						 Moga_Input.GetTouch(0).position.y 	< 	stats.currentCamera.ViewportToScreenPoint ( mainMenu.transform.position ).y 
															+ mainMenu.pixelInset.height
					   ) 
					{
						MainMenuButtonPressed();
					}
				}
			}
		}
		if ( activateMogaEnd )
		{
			switch ( mogaEndGameItemId )
			{
				case 0 :
					pointer.transform.position 	= nextLevel.transform.position;
					// Items 1 and 2 use the copies stored in stats by GetPositionsAndSizes.
					pointer.pixelInset			= nextLevel.pixelInset;
				break;
				case 1 :
					pointer.transform.position 	= stats.playAgainPosition;
					pointer.pixelInset 			= stats.playAgainPixelInset;
				break;
				case 2 :
					pointer.transform.position	= stats.mainMenuPosition;
					pointer.pixelInset			= stats.mainMenuPixelInset;
				break;
			}
			// Right steps 0 to 1 to 2 and wraps to 0 above mogaMaxPlayAgainItemsCount. After a
			// failed mission, item 1 is skipped because there is no play again button.
			if ( Moga_Input.GetKeyUp ( "right" ) || Moga_Input.GetKeyUp ( KeyCode.Joystick1Button5 ) )
			{
				if ( mogaEndGameItemId <= stats.mogaMaxPlayAgainItemsCount )
				{
					mogaEndGameItemId++;
					if ( !missionState && mogaEndGameItemId == 1 )
					{
						mogaEndGameItemId = 2;
					}
				}
				if ( mogaEndGameItemId > stats.mogaMaxPlayAgainItemsCount )
				{
					mogaEndGameItemId = 0;
				}
			}
			if ( Moga_Input.GetKeyUp ( "left" ) || Moga_Input.GetKeyUp ( KeyCode.Joystick1Button4 ) )
			{
				// Left steps down and wraps to mogaMaxPlayAgainItemsCount below 0. After a failed
				// mission it jumps from 1 to 0.
				if ( mogaEndGameItemId >= 0 )
				{
					mogaEndGameItemId--;
					if ( !missionState && mogaEndGameItemId == 1 )
					{
						mogaEndGameItemId = 0;
					}
				}
				if ( mogaEndGameItemId < 0 )
				{
					mogaEndGameItemId = stats.mogaMaxPlayAgainItemsCount;
				}
			}
			if ( Moga_Input.GetKeyUp ( "b" ) || Moga_Input.GetKeyUp (KeyCode.Joystick1Button14 ) )
			{
				switch ( mogaEndGameItemId )
				{
					case 0 :
						// After a failed mission, item 0 sits on the retry button, which shares
						// the next level position, so it reloads the level.
						if ( !missionState ) {
							PlayAgainButtonPressed() ;
						}
						else {
							NextLevelButtonPressed() ;
						}
					break;
					case 1 :
						PlayAgainButtonPressed() ;
					break;
					case 2 :
						MainMenuButtonPressed() ;
					break;
				}
			}
		}
	}
	
	private void MissionFailed()
	{
		stats.mogaPauseMenuItemId = 0;
		stats.pleaseChalaDeMogaGameKhatamHoGai = true;
		missionFailedScreen	.gameObject.SetActive(true);
		mainMenu			.gameObject.SetActive(true);
		retry				.gameObject.SetActive(true);
		missionState		= false;
		showStats(0);
	}

	private void MissionAccomplished()
	{
		stats.mogaPauseMenuItemId = 0;
		stats.pleaseChalaDeMogaGameKhatamHoGai = true;
		missionAccomplishedScreen	.gameObject.SetActive(true); 
		mainMenu					.gameObject.SetActive(true);
		playAgain					.gameObject.SetActive(true);
		if(stats.level != 10) {
		nextLevel					.gameObject.SetActive(true);
		}
		missionState				= true;
		// An accomplished mission adds 1000 bonus points to the score, and a failed one adds none.
		showStats(1000);
	}
	
	public void enablePauseMenuButtons()
	{
		// Only shows the buttons while paused, and the method below only hides them while not
		// paused.
		if ( stats.paused )
		{
			mainMenu					.gameObject.SetActive( true );
			playAgain					.gameObject.SetActive( true );
		}
	}
	
	public void disablePauseMenuButtons()
	{
		if ( ! stats.paused )
		{
			mainMenu					.gameObject.SetActive( false );
			playAgain					.gameObject.SetActive( false );
		}
	}
	
	public void showStats(int points)
	{
		count = true;
		// Turns on gamepad navigation of the result buttons.
		activateMogaEnd = true;
		if ( stats.GetMogaStatus() )
		{
			pointer						.gameObject.SetActive( true );
		}
		if ( stats.level != 0 )
		{
			// Integer division, so 7 missiles show as 3. Level 0 reads its own counter instead.
			missileFiredText.text			= (stats.NumberOfMissilesFired / 2)+"";
		}
		else
		{
			missileFiredText.text			= stats.numberOfMissilesFired_+"";
		}
		missileFiredText			.gameObject.SetActive(true);
		healthpackUsedText.text			= stats.NumberOfHealthPacksUsed+"";
		healthpackUsedText			.gameObject.SetActive(true);
		// Negative health is shown as 0.
		if(stats.hp < 0) {
		remainingHealthText.text		= 0+"";
		}
		else {
			remainingHealthText.text		= stats.hp+"";
		}
		remainingHealthText			.gameObject.SetActive(true);
		// Levels 3 and 4 always show 0 targets, and levels 0 and 13 count jets instead.
		if(stats.level == 3 || stats.level == 4 ) {
			targetsDestroyedText.text = 0+"";
		}
		else if(stats.level == 0 || stats.level == 13) {
			targetsDestroyedText.text 	= stats.numberOfJetsDestroyed+"";
		}
		else if(stats.level == 6) {
			targetsDestroyedText.text 	= stats.NumberOfSecondaryTargetsDestroyed+"";
		}
		else {
			targetsDestroyedText.text 	= (stats.NumberOfPrimaryTargetsDestroyed + stats.NumberOfSecondaryTargetsDestroyed)+"";
		}
		
		targetsDestroyedText		.gameObject.SetActive(true);
		if ( stats.level == 0 )
		{
			// Level 0 score. For example, 5 jets give 5000, 50% bullet accuracy gives 5000, 25%
			// missile accuracy gives 2500, Damage 9 gives 1000/10 = 100, and points is 1000 or 0.
			// With 600 seconds remaining the time term is (840 - 600) * 10 = 2400. The +1 keeps
			// the divisor at 1 when Damage is 0.
			score		= (1000 * stats.numberOfJetsDestroyed) +
						(100 * GetPercentage ( stats.numberOfBulletHit, stats.numberOfBulletsFired )) +
						(100 * GetPercentage ( stats.numberOfMissilesHit_, stats.numberOfMissilesFired_ )) +
						(1000.0f / (stats.Damage + 1)) +
						points +
						(840 - (stats.minutesRemaining * 60 + stats.secondsRemaining))*10;
		}
		else
		{
			// Other levels score 1000 per target and lose 2 per missile fired, gain 2 per missile
			// hit and lose 2 per point of Damage. For example, 3 targets, 10 fired, 6 hit, Damage
			// 40 and points 1000 give 3000 - 20 + 12 - 80 + 1000 = 3912.
			score 		= 1000 * ( stats.NumberOfPrimaryTargetsDestroyed + stats.NumberOfSecondaryTargetsDestroyed ) + 
								   ( -stats.NumberOfMissilesFired ) * 2 +
								   ( stats.NumberOfMissilesHit ) * 2 -
								   ( stats.Damage ) * 2 +
								   points;
		}
		// A negative score is clamped to 0, and a score of 0 is written at once, because the
		// count-up only runs while the shown score is below the target.
		if ( score <= 0 ) 
		{
			score = 0;
			totalScore.text		= ( score )+"";
		}
		totalScore					.gameObject.SetActive(true);
		stats.endingScore 			= Mathf.RoundToInt( score );
		// Only a new best on levels other than 0 is stored and posted. Level 0 posts to its
		// challenge boards every time.
		if ( score > stats.GetHighScore() && stats.level != 0 )
		{
			stats.SetHighScore ( (int) score );
			stats.PostAndStoreScoreToLeaderboard( (int)score );
			count = true;
		}
		if (stats.level == 0)
		{
			count = true;
			stats.PostNumberOfKillsToChallengeLeadBoard(stats.numberOfJetsDestroyed);
			stats.PostScoreToChallengeLeaderBoard(Mathf.RoundToInt(score));
		}
		else if (stats.level == 13)		// For Endless Mode
		{
			count = true;
			gameServicesManager.getInstance().postScoreToLeaderboard("ENDLESS_KILLS_LEADERBOARD_ID", stats.numberOfJetsDestroyed);
			gameServicesManager.getInstance().postScoreToLeaderboard("ENDLESS_SCORE_LEADERBOARD_ID", Mathf.RoundToInt(score));	// sending Level based score to endless leadboard
		}
	}
	
	public void ShowComicBook()
	{
		// The page delay below is measured with Time.time, which only advances while timeScale is
		// above zero.
		Time.timeScale = 1.0f;
		stats.movePlane = false;
		nextId = 0; 											// ID for current comic page
		if(stats.level == 4) {
		ChangeComicPage();
		}
		else if( stats.level == 10 ) {
			Level10ComicPage();
		}
		comicBook.gameObject.SetActive(true);
		next.gameObject.SetActive(true);
	}
	
	private void OnGUI()
	{
		// && binds tighter than ||, so this runs only for an accomplished mission on level 4 or
		// 10.
		if ( stats.gameState == StatCheckEnum.MissionAccomplishedState && stats.level == 4 || 
			 stats.gameState == StatCheckEnum.MissionAccomplishedState && stats.level == 10 )
		{
			if ( Moga_Input.GetAxis( "LookVertical" ) != 0 )
			{
				if ( Moga_Input.GetAxis ( "LookVertical" ) > 0 && sliderValue < 1.5f )
				{
					sliderValue += 0.01f;
				}
				else if ( Moga_Input.GetAxis ( "LookVertical" ) < 0 && sliderValue > 0.0f )
				{
					sliderValue -= 0.01f;
				}
			}
			// 20 is set only when the comic closes, and it stops the slider being drawn again.
			if ( sliderValue != 20 ) {
				sliderValue 	= GUI.VerticalSlider ( 
							 new Rect ( Screen.width * 0.92f,  
							 Screen.height * 0.7f, 
							 Screen.width / 10f, 
							 Screen.height / 5f ),
							 sliderValue, 
							 0.0f, 
							 1.5f,
							 skin.GetStyle( "verticalslider" ),
							 skin.GetStyle( "verticalsliderthumb" ) );
			}
			// The comic page is 2.5 screens tall, so sliderValue 1.5 puts its top at the screen
			// top and 0 shows its bottom screen.
			comicBook.transform.position = new Vector3( 0, -sliderValue, 0 );
			
			// Touch and gamepad must wait one second between page turns so that a single tap can't
			// skip pages.
			if ( lastNextTime + 1.0f < Time.time  ) 
			{
				if ( ( Moga_Input.touchCount > 0 && next.HitTest( Moga_Input.GetTouch(0).position ) && Moga_Input.GetTouch(0).phase == TouchPhase.Ended ) ||
					   Moga_Input.GetKeyUp( KeyCode.Joystick1Button14 ) 
					 ) 
				{
					if(stats.level == 4) {
						nextId++; 											// ID for current comic page
						lastNextTime = Time.time;
						ChangeComicPage();
					}
					else if(stats.level == 10) {
						// Level 10 has one page, so jumping straight to 4 meets the nextId checks
						// that let play again and main menu run.
						nextId = 4;
						lastNextTime = Time.time;
						next.gameObject.SetActive(false);
						sliderValue	= 20;
						comicBook.gameObject.SetActive(false);
						MissionAccomplished();
					}
				}							
			}
			if( Moga_Input.GetKeyUp( "z" ) && lastNextTime + 0.5f < Time.time && stats.level == 4 ) 
			{
				nextId++; // ID for current comic page
				lastNextTime = Time.time;
				ChangeComicPage();
			}
		}
	}
	
	private void Level10ComicPage()
	{
		comicBook.texture 	= comicTexture_10;
		sliderValue			= 1.5f;
	}
	
	private void ChangeComicPage() 
	{
		switch ( nextId )
		{
			case 0 :
				comicBook.texture = comicTexture_4_1;
				sliderValue			= 1.5f;
				break;
			case 1 :
				comicBook.texture = comicTexture_4_2;
				sliderValue			= 1.5f;
				break;
			case 2 :
				comicBook.texture = comicTexture_4_3;
				sliderValue			= 1.5f;
				break;
			case 3 :
				comicBook.texture = comicTexture_4_4;
				sliderValue			= 1.5f;
				break;
			// Past the last page the comic closes and the normal accomplished screen takes over.
			case 4 :
				next.gameObject.SetActive(false);
				sliderValue	= 20;
				comicBook.gameObject.SetActive(false);
				MissionAccomplished();
				break;
		}
	}
	
	
	private void PlayAgainButtonPressed()
	{
		// For levels 4 and 10 the reload happens only from the pause menu, before the mission is
		// confirmed, after a failed mission, or after the comic is done. A press while pages are
		// shown does nothing.
		if ( ( stats.level != 4 && stats.level != 10) || stats.gameState == StatCheckEnum.MissionFailedState )
		{
						GameStatistics.DestroyInstance();
			//			Log the screen view in Google Analytics.
						LogScreenToGoogle("PlayAgainClicked on "+Application.loadedLevelName);
						
			//			Reloading current level
						Application.LoadLevel( Application.loadedLevelName );
		}
		else if ( stats.level == 4 && !stats.isMissionStateConfirmed )
		{
						GameStatistics.DestroyInstance();
			//			Log the screen view in Google Analytics.
						LogScreenToGoogle("PlayAgainClicked on "+Application.loadedLevelName);
						
			//			Reloading current level
						Application.LoadLevel( Application.loadedLevelName );
		}
		else if ( stats.level == 4 && nextId > 3 )
		{
						GameStatistics.DestroyInstance();
			//			Log the screen view in Google Analytics.
						LogScreenToGoogle("PlayAgainClicked on "+Application.loadedLevelName);
						
			//			Reloading current level
						Application.LoadLevel( Application.loadedLevelName );
		}
		else if ( stats.level == 10 && nextId == 4 )
		{
						GameStatistics.DestroyInstance();
			//			Log the screen view in Google Analytics.
						LogScreenToGoogle("PlayAgainClicked on "+Application.loadedLevelName);
						
			//			Reloading current level
						Application.LoadLevel( Application.loadedLevelName );
		}
		else if ( stats.level == 4 && stats.paused )
		{
						GameStatistics.DestroyInstance();
			//			Log the screen view in Google Analytics.
						LogScreenToGoogle("PlayAgainClicked on "+Application.loadedLevelName);
						
			//			Reloading current level
						Application.LoadLevel( Application.loadedLevelName );
		}
		else if ( stats.level == 10 && stats.paused )
		{
						GameStatistics.DestroyInstance();
			//			Log the screen view in Google Analytics.
						LogScreenToGoogle("PlayAgainClicked on "+Application.loadedLevelName);
						
			//			Reloading current level
						Application.LoadLevel( Application.loadedLevelName );
		}
	}								// Play Again Button has been pressed
	
	private void MainMenuButtonPressed()
	{
		print(stats.level+"       "+stats.isMissionStateConfirmed+"    "+stats.paused);
		// Same rule as play again: on levels 4 and 10 the press is ignored while comic pages are
		// shown.
		if ( stats.level != 4 && stats.level != 10)
		{
						GameStatistics.DestroyInstance();
			//			Log the screen view in Google Analytics.
						LogScreenToGoogle("MainMenuClicked on "+Application.loadedLevelName);
						
			//			Loading main menu
						Application.LoadLevel( "MainMenu" );
		}
		else if ( stats.level == 4 && stats.isMissionStateConfirmed )
		{
						GameStatistics.DestroyInstance();
			//			Log the screen view in Google Analytics.
						LogScreenToGoogle("MainMenuClicked on "+Application.loadedLevelName);
						
			//			Loading main menu
						Application.LoadLevel( "MainMenu" );
		}
		else if ( stats.level == 10 && stats.isMissionStateConfirmed )
		{

			GameStatistics.DestroyInstance();
			//			Log the screen view in Google Analytics.
			LogScreenToGoogle("MainMenuClicked on "+Application.loadedLevelName);
			
			//			Loading main menu
			Application.LoadLevel( "MainMenu" );
		}
		else if ( stats.level == 4 && nextId > 3 )
		{

			GameStatistics.DestroyInstance();
			//			Log the screen view in Google Analytics.
			LogScreenToGoogle("MainMenuClicked on "+Application.loadedLevelName);
			
			//			Loading main menu
			Application.LoadLevel( "MainMenu" );
		}
		else if ( stats.level == 10 && nextId == 4 )
		{

			GameStatistics.DestroyInstance();
			//			Log the screen view in Google Analytics.
			LogScreenToGoogle("MainMenuClicked on "+Application.loadedLevelName);
			
			//			Loading main menu
			Application.LoadLevel( "MainMenu" );
		}
		else if ( stats.level == 4 && stats.paused )
		{
						GameStatistics.DestroyInstance();
			//			Log the screen view in Google Analytics.
						LogScreenToGoogle("MainMenuClicked on "+Application.loadedLevelName);
						
			//			Loading main menu
						Application.LoadLevel( "MainMenu" );
		}
		else if ( stats.level == 10 && stats.paused )
		{

			GameStatistics.DestroyInstance();
			//			Log the screen view in Google Analytics.
			LogScreenToGoogle("MainMenuClicked on "+Application.loadedLevelName);
			
			//			Loading main menu
			Application.LoadLevel( "MainMenu" );
		}
	}															// MainMenu Button has been pressed
	
	private void NextLevelButtonPressed()
	{
		// Loads the next build index. Level 4 may advance only after its comic, and level 10 never
		// does.
		if ( stats.level != 4 && stats.level != 10 )
		{
						GameStatistics.DestroyInstance();
			//			Log the screen view in Google Analytics.
						LogScreenToGoogle("NextLevelClicked on "+Application.loadedLevelName);
								
			//			Loading Next level
						Application.LoadLevel( stats.level + 1 );
		}
		else if ( stats.level == 4 && nextId > 3 )
		{
						GameStatistics.DestroyInstance();
			//			Log the screen view in Google Analytics.
						LogScreenToGoogle("NextLevelClicked on "+Application.loadedLevelName);
						
			//			Loading Next level
						Application.LoadLevel( stats.level + 1 );
		}
	}
	
	private void GetPositionsAndSizes()
	{
		stats.mainMenuPixelInset 				= mainMenu		.pixelInset;
		stats.nextLevelPixelInset 				= nextLevel		.pixelInset;
		stats.playAgainPixelInset 				= playAgain		.pixelInset;
		stats.mainMenuPosition 					= mainMenu		.transform.position;
		stats.nextLevelPosition 				= nextLevel		.transform.position;
		stats.playAgainPosition 				= playAgain		.transform.position;
	}
	
	private void MogaMissionFailed()
	{
		
	}
	
	/// <summary>
	/// Returns 0 when b is 0. For example, 3 of 4 gives 75.
	/// </summary>
	private float GetPercentage( float a, float b )
	{
		if ( b != 0 )
		{
			return ( a / b ) * 100;
		}
		else
		{
			return 0;
		}
	}
	
//	Log a screen view hit, using the screenname as the hitname,
//	as part of the hit. 
	public void LogScreenToGoogle( string message )
	{
		// Logging is skipped when no analytics instance exists.
		if ( GoogleAnalytics.instance ) {
			GoogleAnalytics.instance.LogScreen( message );
		}
	}
	
//	Russian texture changes
	public void ChangeTexturesToRussian()
	{
		
	}
	
	/// <summary>
	/// The background is enabled before waiting for the end of the frame, so it is part of the
	/// capture. ReadPixels needs the frame fully rendered.
	/// </summary>
	IEnumerator saveScreenshotToSDCard(System.Action<string> completionHandler ) {
		background.SetActive(true);
		yield return new WaitForEndOfFrame();
		Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
		
		byte[] bytes = tex.EncodeToPNG();
		// The PNG bytes are already taken, so the texture can be freed before the file is written.
		GameObject.Destroy(tex);
		// The same file name is used each time, so every share overwrites the last image.
		string path = Path.Combine(Application.persistentDataPath, "myImage.png");
		File.WriteAllBytes(path, bytes);
		
		completionHandler(path);
		background.SetActive(false);
	}
}
