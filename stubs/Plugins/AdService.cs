// Stand-in for the ad service's glue (gameConfigs, GameConfigs2015, PlusButtonsAPIExample): no ad
// network, Google+ or share sheet here. Each prints what it is asked to show.
using System;
using Prime31;
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public static string MENU_page = "Menu", INGAME_page = "InGame", LEVELCOMPLETE_page = "LevelComplete", LEVELFAIL_page = "LevelFail";
	public static float LcAdDelay = 1, LfAdDelay = 1;
	public static bool ForMobile = true;
	public static string NoAdsDone = "NoAdsDone";
	public static string shareDynamicLink = "https://example.com/share";
	public string shareText = "Play and challenge me!";

	void Awake ()
	{
		mee = this;
	}

	public void runActions (string page, int level, int theme)
	{
		Debug.Log ("Ad shown: " + page + " (level " + level + ", theme " + theme + ")");
	}

	public void loadAdmobForMenu ()
	{
		Debug.Log ("Ad loaded: Admob for " + MENU_page);
	}

	public void ShareNativePopup (string link, string title, string text)
	{
		Debug.Log ("Share: " + title + " - " + text + " " + link);
	}
}

public static class GameConfigs2015
{
	public static bool ShowAchievementsOnSignIn, ShowLeaderBoardsOnSignIn;

	/// <summary>When a sign-in completes: shows what was asked for while signed out, on the game's
	/// GSConfig.LeaderBoardID (read by name: the glue sits in the game's own assembly).</summary>
	public static void OnSignIn ()
	{
		if (ShowLeaderBoardsOnSignIn)
			PlayGameServices.showLeaderboard ((string)Type.GetType ("GSConfig, Assembly-CSharp").GetField ("LeaderBoardID").GetValue (null));
		if (ShowAchievementsOnSignIn)
			PlayGameServices.showAchievements ();
		ShowLeaderBoardsOnSignIn = ShowAchievementsOnSignIn = false;
	}

	public static void myClicksfun (string what)
	{
		Debug.Log ("Clicks: " + what);
	}
}

public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;

	void Awake ()
	{
		mee = this;
	}

	public void HideButtons ()
	{
		Debug.Log ("Google+ buttons hidden");
	}
}
