/*
 * Forwards achievement unlocks, leaderboard score posts and requests to show the achievements or
 * leaderboard screens to the shared gameServicesManager instance, so UI events can call these
 * public methods.
 */
using UnityEngine;

public class AchievementUnlocker : MonoBehaviour
{
	private GameStatistics stats;
	

	void Start ()
    {
		stats = GameStatistics.GetInstance("AchievementUnlocker");
	}
	
	
	void Update ()
    {
	
	}
	
	public void UnlockAchievementWithId(string id)
	{
		gameServicesManager.getInstance().unlockAchievement(id);
	}
	
	public void PostScoreToLeaderboard(string id, int score)
	{
		gameServicesManager.getInstance().postScoreToLeaderboard(id, score);
	}
	
	public void ShowLeaderBoard()
	{
		gameServicesManager.getInstance().showLeaderBoardUI();
	}
	
	public void ShowAchievementsUI()
	{
		gameServicesManager.getInstance().showAchievementsUI();
	}

    public void UnlockAllAchievement()
    {
    }

}
