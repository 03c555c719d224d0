using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;//main play gamaes calls
using GooglePlayGames.BasicApi;//for signing out
using System.Text;

/// <summary>
/// Built with new in getInstance rather than attached to a GameObject.
/// </summary>
public class gameServicesManager : GooglePlayGames.BasicApi.OnStateLoadedListener {

	// Use this for initialization
	void Start () {
		
		PlayGamesPlatform.Activate();//for initialaziling goolge+ execution
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	//class functions implementation
	
	
	private string mStatusText;
	private bool mWaitingForAuth = false;
	
	private static gameServicesManager instance = null;
	
	
	//singleton
	public static gameServicesManager getInstance()
	{
		if(instance == null){
			instance = new gameServicesManager();
		}
		return instance;
	}
	
	//autheticate the user and request to signIn
	public void authenticateUser(){
		// Skips the request when already signed in. mWaitingForAuth is true only while the
		// callback is pending.
		if(isUserLoggedIn() == false){
			mWaitingForAuth = true;
			mStatusText = "Authenticating...";
			Debug.Log ("g+ "+mStatusText);
			Social.localUser.Authenticate((bool success) => {
				mWaitingForAuth = false;
				if (success) {
					mStatusText = "Successfully authenticated";
					Debug.Log ("g+ "+mStatusText);
					// Achievements and their descriptions load only after a successful sign-in,
					// and the results are only logged.
					Social.LoadAchievements(OnLoadAC);
					Social.LoadAchievementDescriptions(OnLoadACDesc);
				} else {
					mStatusText = "Authentication failed.";
					Debug.Log ("g+ "+mStatusText);
				}
			});
		}
	}

	
	//get the userName
	public string getUserName(){
		if(isUserLoggedIn()){
			//Fetch the player name
			return Social.localUser.userName;
		}
		else{
			// Gives back a display string rather than null when nobody is signed in.
			return "g+ user not loggedIn ";
		}
	}
	
	//check out whether user is logged In
	public bool isUserLoggedIn(){
		if(Social.localUser.authenticated == true){
			return true;
		}
		else{
			return false;
		}
	}
	

	//signingOut user
	public void signOutUser(){	
		// The cast to PlayGamesPlatform needs Social.Active to be the Play Games platform, so
		// activation must have run first.
		if(isUserLoggedIn()){
			mStatusText = "Signing out.";
			Debug.Log ("g+ "+mStatusText);
			((PlayGamesPlatform) Social.Active).SignOut();
		}
	}
	
	//show user leaderboard
	public void showLeaderBoardUI(){
		if(isUserLoggedIn()){
			Debug.Log ("g+ leaderBoardUI");
			Social.ShowLeaderboardUI();
		}
	}
	
	
	public void showAchievementsUI(){
		if(isUserLoggedIn()){
			Debug.Log ("g+ ShowAchievementsUI");
			Social.ShowAchievementsUI();
		}
	}
	
	//show specific leaderboard
	public void showSpecificLeaderBoard(string leaderBoardId){	
		((PlayGamesPlatform) Social.Active).ShowLeaderboardUI(leaderBoardId);
  	}

	//post the user score to the LeaderBoard
	public void postScoreToLeaderboard(string leaderBoardId,int score){
		if(isUserLoggedIn() == false){
			return;
		}
		// Nothing is sent while signed out, and the report result is not checked.
		Social.ReportScore (score, leaderBoardId, (bool success) => {
		});
	}

	//unlocked specific acheivement
	public void unlockAchievement(string achievementId){
		if(isUserLoggedIn() == false){
			return;
		}
		// Progress of 100.0 marks the achievement fully unlocked.
		Social.ReportProgress(achievementId, 100.0, (bool success) =>{
		//handle success or falilure
			if(success){
				Debug.Log("Achievement Unlocked!");
			}
			else{
				Debug.Log("Achievement Unlock Failed!");
			}
		});
	}
	
	public void OnLoadAC(IAchievement[] achievements){
		Debug.Log("GPGUI: Loaded Achievements: " + achievements.Length);
	}
	
	public void OnLoadACDesc(IAchievementDescription[] acDesc){
		Debug.Log("GPGUI: Loaded Achievement Description: " + acDesc.Length);
	}
	
	/// save the game state to cloud slot 0
  	public void saveGameState(){
		// Always writes slot 0, and the cast needs Play Games to be the active platform.
		string someData = "some data to be saved in Google Cloud";
		// Stored as UTF-16, so OnStateLoaded must decode with Encoding.Unicode too.
		byte[] dataToSave = Encoding.Unicode.GetBytes(someData);
		int slotNumber = 0;
		((PlayGamesPlatform) Social.Active).UpdateState(slotNumber,dataToSave,this);
  	}
	
	/// load the game state from the given cloud slot
  	public void loadGameState(int slot){
		((PlayGamesPlatform) Social.Active).LoadState(slot, this);
	}
	
	
	/// inbuilt handler for the savestate	
	public void OnStateSaved(bool success, int slot) {
		if (success) {
			//game saved
		} else {
			//error saving the data. might be ofline
			Debug.Log("data saving failed");	
		}
	}
	
	/// handle data loaded
	public void OnStateLoaded(bool success, int slot, byte[] data) {
		if (success) {
			string myString = System.Text.Encoding.Unicode.GetString(data);
			Debug.Log("dataLoaded: "+myString);
		} else {
			//error loading the data, offline mode?
			Debug.Log("data Loading failed");	
		}
	}
	
	
	/// <summary>
	/// Runs when local and server data differ for a slot. It only logs the conflict.
	/// </summary>
	public byte[] OnStateConflict (int slot, byte[] local, byte[] server) {
		Debug.Log("conflict occurs");
		return null;
	}
}
