// Stand-in for the Unity engine (UnityEngine): time, log, saved preferences and the application.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime;
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// Keys kept in a plain text file, prefs.txt in the working directory unless UNITY_PREFS names
	/// another, written on each Set so that a new start reads them back.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string Path {
			get { return Environment.GetEnvironmentVariable ("UNITY_PREFS") ?? "prefs.txt"; }
		}

		static Dictionary<string, string> Values {
			get {
				if (values == null || loadedFrom != Path) {
					loadedFrom = Path;
					values = new Dictionary<string, string> ();
					if (File.Exists (loadedFrom))
						foreach (string line in File.ReadAllLines (loadedFrom)) {
							int gap = line.IndexOfAny (new char[] { '\t', ' ' });
							if (gap > 0)
								values [line.Substring (0, gap)] = line.Substring (gap + 1);
						}
				}
				return values;
			}
		}

		static void Set (string key, string value)
		{
			Values [key] = value;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> pair in values)
				lines.Add (pair.Key + "\t" + pair.Value);
			File.WriteAllLines (loadedFrom, lines);
		}

		public static bool HasKey (string key)
		{
			return Values.ContainsKey (key);
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			string v;
			int i;
			return Values.TryGetValue (key, out v) && int.TryParse (v, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			Set (key, value.ToString (CultureInfo.InvariantCulture));
		}

		public static string GetString (string key, string defaultValue = "")
		{
			string v;
			return Values.TryGetValue (key, out v) ? v : defaultValue;
		}

		public static void SetString (string key, string value)
		{
			Set (key, value.Replace ("\n", " "));
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int targetFrameRate;

		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>Loads the scene at the end of the current frame.</summary>
		public static void LoadLevel (string name)
		{
			Host.LoadLater (name);
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL " + url);
		}
	}

	public static class SystemInfo
	{
		public static bool supportsImageEffects { get { return true; } }
	}
}
