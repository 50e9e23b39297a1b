/*
 * Signs in to Google Play Games on Start. On each GUI event while signed in, it reports five
 * achievements at 100 when their AlmazAndMoney thresholds are met and posts HighScore to the
 * leaderboard. These reports repeat on every GUI event for as long as the conditions hold.
 */
using UnityEngine;

public class testGPGSmenu : MonoBehaviour {

	/// <summary>
	/// Leaderboard and achievement IDs passed to the Social API.
	/// </summary>
	private string leaderboard = "LEADERBOARD_ID_PLACEHOLDER";
	private string Get1kGoldAchievment = "ACHIEVEMENT_ID_PLACEHOLDER_1";
	private string DiamondBaron = "ACHIEVEMENT_ID_PLACEHOLDER_2";
	private string SmallBand = "ACHIEVEMENT_ID_PLACEHOLDER_3";
	private string ThrustGangster = "ACHIEVEMENT_ID_PLACEHOLDER_4";
	private string StrongMarty = "ACHIEVEMENT_ID_PLACEHOLDER_5";
	private bool Complete;


	void Start(){
			GooglePlayGames.PlayGamesPlatform.Activate();
			if (!UnityEngine.Social.localUser.authenticated && !Complete)
			{

					// Authenticate is asynchronous; only a successful callback sets Complete.
					UnityEngine.Social.localUser.Authenticate((bool success) =>
					{
							if (success){
									Complete = true;
							}
							else{
									Debug.Log("Login failed for some reason");
							}
							
					});
			}

	}

	public void OnGUI(){
		if ((AlmazAndMoney.MoneyCount > 1000) && (UnityEngine.Social.localUser.authenticated)){
			// A progress of 100 marks the achievement as fully complete.
			UnityEngine.Social.ReportProgress(Get1kGoldAchievment, 100d, (bool success) => { 
						if(success){
								Debug.Log("You've successfully logged in");
						}else{
								Debug.Log("Login failed for some reason");
						}
				});
		}
		if ((AlmazAndMoney.AlmazCount > 100) && (UnityEngine.Social.localUser.authenticated)){
			UnityEngine.Social.ReportProgress(DiamondBaron, 100d, (bool success) => { 
						if(success){
								Debug.Log("You've successfully logged in");
						}else{
								Debug.Log("Login failed for some reason");
						}
				});
		}

		// BandCount must equal exactly 5, while the other achievements use greater-than
		// thresholds.
		if ((AlmazAndMoney.BandCount == 5) && (UnityEngine.Social.localUser.authenticated)){
			UnityEngine.Social.ReportProgress(SmallBand, 100d, (bool success) => { 
						if(success){
								Debug.Log("You've successfully logged in");
						}else{
								Debug.Log("Login failed for some reason");
						}
				});
		}

		if ((AlmazAndMoney.MaxNumLevel > 50) && (UnityEngine.Social.localUser.authenticated)){
			UnityEngine.Social.ReportProgress(ThrustGangster, 100d, (bool success) => { 
						if(success){
								Debug.Log("You've successfully logged in");
						}else{
								Debug.Log("Login failed for some reason");
						}
				});
		}

		if ((AlmazAndMoney.LVLClickDamage > 50) && (UnityEngine.Social.localUser.authenticated)){
			UnityEngine.Social.ReportProgress(StrongMarty, 100d, (bool success) => { 
						if(success){
								Debug.Log("You've successfully logged in");
						}else{
								Debug.Log("Login failed for some reason");
						}
				});
		}
		
			if (UnityEngine.Social.localUser.authenticated){

					 // After a successful post the leaderboard UI opens. The cast needs
					 // Social.Active to be the PlayGamesPlatform set up by Activate in Start.
					 UnityEngine.Social.ReportScore(AlmazAndMoney.HighScore, leaderboard, success => {
							 if (success) {
									((GooglePlayGames.PlayGamesPlatform)UnityEngine.Social.Active).ShowLeaderboardUI(leaderboard);
							 }
					 });  
			}	

	}

	/// <summary>
	/// Opens the active platform's default leaderboard UI.
	/// </summary>
	public void ShowLeaderboard(){
       UnityEngine.Social.ShowLeaderboardUI();
	} 

	public void ShowAchievments() {
		UnityEngine.Social.ShowAchievementsUI();
	}	
}
