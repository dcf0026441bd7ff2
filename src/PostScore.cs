/*
 * Activates the Play Games platform at Start so later Social calls go through it. Each public
 * method then authenticates the local user and, on success, reports the saved high score or opens
 * the achievements or leaderboard UI.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class PostScore: MonoBehaviour
{
	void Start(){
		PlayGamesPlatform.DebugLogEnabled = true;
		
		PlayGamesPlatform.Activate();

	}

	public void OnAchievementSubmit ()
	{
		
		Social.localUser.Authenticate((bool success) => {
			if (success) {
			} 
			
		});
		
		
	}

	public void OnScoreSubmit ()
	{
		// The float high score is truncated to a long, so 123.9 is reported as 123.
		long temp = (long)PlayerPrefs.GetFloat ("highScore");
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				
				Social.ReportScore(temp, "LEADERBOARD_ID_PLACEHOLDER", result => {
				});
			} 
			
		});
		
		
	}

	public void OnShowAchievement(){

		Social.localUser.Authenticate((bool success) => {
			if (success) {
				
				Social.ShowAchievementsUI();
			} 
			
		});
		
	}

	public void OnShowLeaderBoard(){
		OnScoreSubmit ();
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				
				Social.ShowLeaderboardUI();
			} 
			
		});
		
	}




}
