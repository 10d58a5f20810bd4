// Stand-in for Prime31's Play Game Services plug-in: no Google sign-in here. It keeps a local
// signed-in state and the achievements unlocked, and prints what it is asked to do. A completed
// sign-in is handed on to the glue (GameConfigs2015.OnSignIn).
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class PlayGameServices
	{
		static bool signedIn;
		static HashSet<string> unlocked = new HashSet<string> ();

		public static bool isSignedIn ()
		{
			return signedIn;
		}

		public static void authenticate ()
		{
			signedIn = true;
			Debug.Log ("PlayGameServices: signed in");
			GameConfigs2015.OnSignIn ();
		}

		public static void signOut ()
		{
			signedIn = false;
			Debug.Log ("PlayGameServices: signed out");
		}

		public static void submitScore (string leaderboardId, long score, string tag)
		{
			Debug.Log ("PlayGameServices: score " + score + " to " + leaderboardId);
		}

		public static void showLeaderboard (string leaderboardId)
		{
			Debug.Log ("PlayGameServices: leaderboard " + leaderboardId);
		}

		public static void unlockAchievement (string achievementId, bool showsCompletionNotification)
		{
			if (unlocked.Add (achievementId))
				Debug.Log ("PlayGameServices: achievement " + achievementId + " unlocked");
		}

		public static void showAchievements ()
		{
			Debug.Log ("PlayGameServices: achievements");
		}
	}
}
