// The host's part: loads the scene named on the command line (Menu by default) and reads commands,
// one a line, until the end of input: wait SECONDS, click OBJECT METHOD [VALUE] (a number or a word,
// as the method takes), show.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main (string[] args)
	{
		Scenes.Register ();
		Host.Load (args.Length > 0 ? args [0] : "Menu");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] w = line.Split (new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 2 && w [0] == "wait")
				Host.Run (float.Parse (w [1], CultureInfo.InvariantCulture));
			else if (w.Length >= 3 && w [0] == "click")
				Click (w [1], w [2], w.Length > 3 ? w [3] : null);
			else if (w.Length == 1 && w [0] == "show")
				Show ();
			else if (w.Length > 0)
				Console.WriteLine ("Commands: wait SECONDS | click OBJECT METHOD [VALUE] | show");
		}
	}

	public static void Click (string name, string method, object value)
	{
		GameObject target = GameObject.Find (name);
		if (target)
			target.SendMessage (method, value);
		else
			Console.WriteLine ("No active object named " + name);
	}

	public static void Show ()
	{
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text> ())
			Console.WriteLine (t.name + ": " + t.text);
		foreach (TextMesh t in UnityEngine.Object.FindObjectsOfType<TextMesh> ())
			Console.WriteLine (t.name + ": " + t.text);
	}
}
