/*
 * Hooks Pushwoosh registration and receipt events in Start, keeps the device token in PushTag, and
 * schedules local notifications through the PushNotificationsAndroid component on the same
 * GameObject. Received payloads are logged and then handed to onPushMessage.
 */
using UnityEngine;
using Types = System.Collections.Generic;

public class PushNotificator : MonoBehaviour
{
	public static PushNotificationsAndroid pushNotificationsAndroid;
	public static string PushTag=string.Empty;
	private static int wklyNotificationID;

	/// <summary>
	/// Static handle to this instance, set in Start.
	/// </summary>
	public static PushNotificator mee;
	private string notificationText = "Pushwoosh is not initialized";

	public string localNotifText="Your lives are FULL! Come back to Unfinished Mission now.";
	public int dayInterval=3;
	public string [] localNotifList= 	{
		"Save the day and be the ultimate sniper now!",
		"New upgrades and ammunition await you @ Unfinished Mission",
		"The best 3D sniper shooting stratergy game-Unfinished Mission",
		"Tons of stimulating levels to keep you hooked. Play now!",
	};
	
	void Start()
	{
		mee = this;
		// these are the methods which get registration success or failure
		SingletonBase<Pushwoosh>.Instance.OnRegisteredForPushNotifications += onRegisteredForPushNotifications;
		SingletonBase<Pushwoosh>.Instance.OnFailedToRegisteredForPushNotifications += onFailedToRegisteredForPushNotifications;
		SingletonBase<Pushwoosh>.Instance.OnPushNotificationsReceived += onPushNotificationsReceived;

		// this is required if app shows a message in foreground
		pushNotificationsAndroid = GetComponent<PushNotificationsAndroid>();
	}
	
	void onRegisteredForPushNotifications(string token)
	{
		notificationText = "Received token: \n" + token;
		Debug.Log(notificationText);
		PushTag=token;
	}
	
	void onFailedToRegisteredForPushNotifications(string error)
	{
		notificationText = "Error ocurred while registering to push notifications: \n" + error;
		Debug.Log(notificationText);
	}
	
	 void onPushNotificationsReceived(string payload) {
		Debug.Log(payload);
		onPushMessage(payload);
	}

	public void onPushMessage(string myMessage)
	{
	}
	
	

	public void ShowLocalNotificationNew(int seconds)
	{
		// Calls clearLocalNotifications before scheduling anything. With seconds of 10 or less,
		// nothing new is scheduled.
		pushNotificationsAndroid.clearLocalNotifications();
		if (seconds>10)
		{

			pushNotificationsAndroid.scheduleLocalNotification(localNotifText, seconds);
			// Reorders the field itself, so the shuffled order carries into later calls. The loop
			// reads the first four entries, so the list needs at least four.
			localNotifList=PellatoTMUtils.RandomizeStrings(localNotifList);
			for (int i=1; i<=4; i++)
			{
							// With dayInterval 3, entry i fires after i*259200 seconds, that is
							// after 3, 6, 9 and 12 days.
							pushNotificationsAndroid.scheduleLocalNotification(localNotifList[i-1], i*dayInterval * 24 * 60 * 60);
			}
		}

	} 


}
