/*
 * Connects the menu's leaderboard and achievement buttons to Google Play Games through the Prime31
 * plugin, guided by a saved flag for whether the player wants the service. Start either
 * authenticates or signs out according to that flag. A button press records which screen was asked
 * for and authenticates if needed; the reload-data success event then pushes scores and
 * achievements and opens that screen. Sign-out and a cancelled sign-in clear the flag and save it,
 * so later launches stop prompting.
 */
using UnityEngine;
using Prime31;
using UnityEngine.UI;

public class GPServicesManager : MonoBehaviour {
	
	public Button leaderboard;
	public Button achievement;
	public Button moreApps;

	/// <summary>
	/// Records which button started a sign-in so GPGSAuthenticationOK can open that screen once
	/// authentication finishes; each flag is cleared after use.
	/// </summary>
	bool leaderBoardsButtonPressed = false;
	bool achievmentsButtonPressed = false;

	#region Events 
	/// <summary>
	/// Handlers are added here and removed in OnDisable as a pair, so a disabled manager receives
	/// no plugin callbacks.
	/// </summary>
	void OnEnable(){
		GPGManager.reloadDataForKeySucceededEvent += reloadDataForKeySucceededEvent;
		GPGManager.userSignedOutEvent += userSignedOutEvent;
		GPGManager.authenticationFailedEvent += authenticationFailedEvent;
	}


	void OnDisable(){
		GPGManager.reloadDataForKeySucceededEvent -= reloadDataForKeySucceededEvent;
		GPGManager.userSignedOutEvent -= userSignedOutEvent;
		GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
	}

	void authenticationFailedEvent( string error ){
		// Only a cancelled sign-in turns the service off; other failures just log and leave the
		// flag, so the next Start tries again.
		if(error.Contains("Canceled")){
			GameManager.Data.ShowGPS = false;
			DataManager.Save();
		}
		Debug.Log( "authenticationFailedEvent: " + error );
	}

	
	void userSignedOutEvent(){
		GameManager.Data.ShowGPS = false;
		DataManager.Save();
		Debug.Log( "userSignedOutEvent" );
	}
	
	void reloadDataForKeySucceededEvent( string param ){
		// A reload for an achievement or leaderboard key is taken as the sign-in success signal;
		// the flag set here is not saved at this point.
		if(param.Contains("Achievement") || param.Contains("Leaderboard")){
			GameManager.Data.ShowGPS = true;
			GPGSAuthenticationOK();
		}

		Debug.Log( "reloadDataForKeySucceededEvent: " + param );
	}

	#endregion
	
	void Start () {
		// When the flag is off, the player is signed out even if a session exists; the moreApps
		// button gets no listener here.
		if (GameManager.Data.ShowGPS && !PlayGameServices.isSignedIn()) {
			PlayGameServices.authenticate();
		}
		else if (!GameManager.Data.ShowGPS)
		{
			PlayGameServices.signOut();
		}

		leaderboard.onClick.AddListener (() => {
			ShowLeaderboards();
		});
		
		achievement.onClick.AddListener (() => {	
			ShowAchievements();
		});
	}

	void ShowLeaderboards(){
		leaderBoardsButtonPressed = true;
		if (!PlayGameServices.isSignedIn()) {
			PlayGameServices.authenticate();
		}
		else
		{
			PlayGameServices.showLeaderboards();
		}
	}
	
	void ShowAchievements(){
		achievmentsButtonPressed = true;
		if (!PlayGameServices.isSignedIn()) {
			PlayGameServices.authenticate();
		}
		else
		{
			PlayGameServices.showAchievements();
		}
	}
	
	void GPGSAuthenticationOK(){
		// Scores are submitted only when the saved data is marked Genuine, while achievements are
		// always sent.
		if(GameManager.Data.Genuine){
			SetLeaderBoards();
		}
		SetAchievements();
		
		// Leaderboards win when both flags are set, leaving the achievements flag for a later
		// success event.
		if(leaderBoardsButtonPressed){
			PlayGameServices.showLeaderboards();
			leaderBoardsButtonPressed = false;
		}
		else if(achievmentsButtonPressed){
			PlayGameServices.showAchievements();
			achievmentsButtonPressed = false;
		}
	}
	
	void SetLeaderBoards(){
		PlayGameServices.submitScore("YOUR_LEADERBOARD_ID_1", GameManager.Data.MaxDistance, string.Empty);
		PlayGameServices.submitScore("YOUR_LEADERBOARD_ID_2", GameManager.Data.MaxKilledZombies, string.Empty);
		// The third board gets best distance plus best kills, e.g. 420 + 30 = 450.
		PlayGameServices.submitScore("YOUR_LEADERBOARD_ID_3", GameManager.Data.MaxDistance+GameManager.Data.MaxKilledZombies, string.Empty);
	}

	void SetAchievements(){
		PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_1", true); //Play game for the first time
		// Unlocks are re-sent on every success event and read saved bests; Challenges must have
		// indexes 0 and 4, and Ninos indexes 0 and 1.
		if(GameManager.Data.Challenges[0].Reached){PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_2", true);} //Play in desert town
		if(GameManager.Data.MaxKilledZombies>0){PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_3", true);} //Kill first zombie
		if(GameManager.Data.MaxKilledZombies>=25){PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_4", true);} //Kill 25 zombies in a single run
		if(GameManager.Data.MaxKilledZombies>=100){PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_5", true);} //Kill 100 zombies in a single run
		if(GameManager.Data.MaxDistance>=50){PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_6", true);}
		if(GameManager.Data.MaxDistance>=500){PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_7", true);}
		if(GameManager.Data.MaxDistance>=500 && GameManager.Data.MaxKilledZombies>=150){PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_8", true);}
		if(GameManager.Data.Ninos[0].NextUpgradeId["Speed"]>0 || GameManager.Data.Ninos[1].NextUpgradeId["Speed"]>0){PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_15", true);} //Upgrade some player to any level
		// A player counts as fully upgraded when the next Speed index equals the list length, e.g.
		// five upgrades and a next index of 5.
		if(GameManager.Data.Ninos[0].NextUpgradeId["Speed"]==GameManager.Data.Ninos[0].Upgrades["Speed"].Count 
			|| GameManager.Data.Ninos[1].NextUpgradeId["Speed"]==GameManager.Data.Ninos[1].Upgrades["Speed"].Count)
		{PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_9", true);} //Fully upgrade some player
		if(GameManager.Data.Ninos[0].PlayerState!=PlayerState.Locked && GameManager.Data.Ninos[1].PlayerState!=PlayerState.Locked){PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_10", true);} //Unlock all players
		if(GameManager.Data.Coins>=1000){PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_11", true);} //Collect 1000 coins
		if(GameManager.Data.Coins>=10000){PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_12", true);} //Collect 10,000 coins
		if(GameManager.Data.Challenges[4].Reached){PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_13", true);} //Play in Scary Forest
		if(GameManager.Data.Heart>0){PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_14", true);} //Obtain Heart
	}

}
