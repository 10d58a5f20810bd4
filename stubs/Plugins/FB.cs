// Stand-in for the Facebook SDK (FB, FBResult): no Facebook here. Init calls back, Login signs in a
// local user, Feed prints the post and calls back; the game is hidden while a dialog is up.
using System;
using System.Collections.Generic;
using UnityEngine;

public class FBResult
{
	public string Error;
}

public static class FB
{
	static Action<bool> onHideUnity;

	public static bool IsLoggedIn { get; private set; }

	public static string UserId { get; private set; }

	public static void Init (Action onInitComplete, Action<bool> onHide, string authResponse)
	{
		onHideUnity = onHide;
		onInitComplete ();
	}

	public static void Login (string scope, Action<FBResult> callback)
	{
		onHideUnity (false);
		IsLoggedIn = true;
		UserId = "local-user";
		Debug.Log ("FB: logged in as " + UserId + " (" + scope + ")");
		onHideUnity (true);
		callback (new FBResult ());
	}

	public static void Feed (string toId, string link, string linkName, string linkCaption, string linkDescription,
		string picture, string mediaSource, string actionName, string actionLink, string reference,
		Dictionary<string, string[]> properties, Action<FBResult> callback)
	{
		onHideUnity (false);
		Debug.Log ("FB: feed to " + toId + ": " + linkName + " - " + linkDescription + " " + link);
		onHideUnity (true);
		callback (new FBResult ());
	}
}
