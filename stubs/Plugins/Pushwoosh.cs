// Stand-in for the Pushwoosh push-notification plug-in (Pushwoosh, SingletonBase<T>,
// PushNotificationsAndroid): no push service here. PushNotificationsAndroid hands a fresh
// registration token to the listeners and keeps the local notifications it schedules.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SingletonBase<T> where T : class, new()
{
	static T instance;

	public static T Instance {
		get {
			if (instance == null)
				instance = new T ();
			return instance;
		}
	}
}

public class Pushwoosh : SingletonBase<Pushwoosh>
{
	public Action<string> OnRegisteredForPushNotifications;
	public Action<string> OnFailedToRegisteredForPushNotifications;
	public Action<string> OnPushNotificationsReceived;
}

public class PushNotificationsAndroid : MonoBehaviour
{
	public List<string> scheduled = new List<string> ();

	void Start ()
	{
		string token = Guid.NewGuid ().ToString ("N");
		Host.Post (() => Pushwoosh.Instance.OnRegisteredForPushNotifications (token));
	}

	public void scheduleLocalNotification (string text, int seconds)
	{
		scheduled.Add (seconds + ": " + text);
		Debug.Log ("Local notification in " + seconds + " s: " + text);
	}

	public void clearLocalNotifications ()
	{
		scheduled.Clear ();
		Debug.Log ("Local notifications cleared");
	}
}
