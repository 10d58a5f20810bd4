using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts the example's scenes as a new start of the game would, from a fresh prefs file.</summary>
static class Game
{
	static StringWriter log;

	public static void Start (string scene, params object[] prefs)
	{
		Environment.SetEnvironmentVariable ("UNITY_PREFS", Path.Combine (Path.GetTempPath (), "prefs-" + Guid.NewGuid ().ToString ("N") + ".txt"));
		for (int i = 0; i + 1 < prefs.Length; i += 2)
			PlayerPrefs.SetInt ((string)prefs [i], (int)prefs [i + 1]);
		Restart (scene);
	}

	/// <summary>A new start with the prefs file kept: the statics as a new start has them.</summary>
	public static void Restart (string scene)
	{
		Reset ();
		log = new StringWriter ();
		Console.SetOut (log);
		Scenes.Register ();
		Host.Load (scene);
		Host.Frame ();
	}

	static Dictionary<FieldInfo, object> initial;

	static Game ()
	{
		initial = Snapshot ();
	}

	/// <summary>The statics of the game and the stand-ins as the process began.</summary>
	static Dictionary<FieldInfo, object> Snapshot ()
	{
		Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object> ();
		List<Type> types = new List<Type> (typeof(Upgrade).Assembly.GetTypes ());
		types.AddRange (typeof(Host).Assembly.GetTypes ());
		// The closed generic singleton the plug-in keeps is not among an assembly's types.
		types.Add (typeof(SingletonBase<Pushwoosh>));
		foreach (Type t in types)
			if (!t.ContainsGenericParameters)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly)
						values [f] = f.GetValue (null);
		return values;
	}

	/// <summary>Puts each static back; a collection comes back as a new one like it.</summary>
	static void Reset ()
	{
		foreach (KeyValuePair<FieldInfo, object> pair in initial) {
			object v = pair.Value;
			if (v is Array)
				v = ((Array)v).Clone ();
			else if (v != null && !(v is string) && !v.GetType ().IsValueType && v.GetType ().GetConstructor (Type.EmptyTypes) != null)
				v = Activator.CreateInstance (v.GetType ());
			pair.Key.SetValue (null, v);
		}
	}

	public static string Log { get { return log.ToString (); } }

	public static void Click (string name, string method, object value = null)
	{
		Program.Click (name, method, value);
	}

	public static T Find<T> (string name)
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	public static string Text (string name)
	{
		return Find<Text> (name).text;
	}

	public static bool Active (string name)
	{
		return GameObject.Find (name) != null;
	}

	/// <summary>Runs frames until the condition holds, at most the given seconds.</summary>
	public static bool RunUntil (Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds / Host.Step && !done (); i++)
			Host.Frame ();
		return done ();
	}

	/// <summary>Starts a run on the traffic theme (3), where obstacles come within about a minute, and rides until the crash.</summary>
	public static void Crash ()
	{
		Start ("InGame", "subwayfirsthelp", 3);
		Assert.True (RunUntil (() => GameCheck.crashed, 300));
	}
}
