/*
 * Holds the Play Game Services leaderboard and achievement IDs and opens their views when the
 * player is signed in. When not signed in, it starts authentication and records in GameConfigs2015
 * which view was asked for. isSignG is set by the two authentication handlers.
 */
using UnityEngine;

using Prime31;

public class GSConfig : MonoBehaviour {
		private static GSConfig obj;
		 public static string LeaderBoardID = "YOUR_LEADERBOARD_ID";

	/// <summary>
	/// Indexed by achievement number 0 to 9. CheckAchievments passes its argument straight through,
	/// so any other value throws IndexOutOfRangeException.
	/// </summary>
	public static string[] Achievements={
		"YOUR_ACHIEVEMENT_ID_1",
		"YOUR_ACHIEVEMENT_ID_2",
		"YOUR_ACHIEVEMENT_ID_3",
		"YOUR_ACHIEVEMENT_ID_4",
		"YOUR_ACHIEVEMENT_ID_5",
		"YOUR_ACHIEVEMENT_ID_6",
		"YOUR_ACHIEVEMENT_ID_7",
		"YOUR_ACHIEVEMENT_ID_8",
		"YOUR_ACHIEVEMENT_ID_9",
		"YOUR_ACHIEVEMENT_ID_10",
	};
	
	
		public static bool isSignG = false;	
	
		void Awake()
		{
			obj = this;
		}
		// Use this for initialization
		void Start () {
				
		}
		
		// Update is called once per frame
		void Update () {
		
		}
		
		void OnDisable()
		{
			
		}
		
		void authenticationSucceededEvent (string param)
		{
				isSignG = true;		
		}
		
		void HandleAuthenticationFailedEvent(string param)
		{
				Debug.Log("Sign in failed GPG");
		
				isSignG = false;
		}



		public static void ShowAchievements(){

							if(PlayGameServices.isSignedIn())
							{
								// Clears the pending request, since the view opens right away.
								GameConfigs2015.ShowAchievementsOnSignIn=false;
								PlayGameServices.showAchievements();
							}
							else
							{
								GameConfigs2015.ShowAchievementsOnSignIn=true;
								PlayGameServices.authenticate();

							}
	}


		public static void ShowLeaderBoard(){

							if(PlayGameServices.isSignedIn())
							{
								GameConfigs2015.ShowLeaderBoardsOnSignIn=false;
								PlayGameServices.showLeaderboard(LeaderBoardID);
							}
							else
							{

								GameConfigs2015.ShowLeaderBoardsOnSignIn=true;
								PlayGameServices.authenticate();
							}
	}



		/// <summary>
		/// Unlocks only when gameConfigs.ForMobile is true; otherwise the call does nothing.
		/// </summary>
		public static void CheckAchievments(int Achievementnumber)
		{
			if(gameConfigs.ForMobile)
			{
			SubWayRushAchievements(Achievementnumber);
			}
		}

private static void SubWayRushAchievements(int Achno)
{
	PlayGameServices.unlockAchievement(GSConfig.Achievements[Achno], true);
}
}
