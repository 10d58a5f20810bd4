// Stand-in for the iTween tweening library: a small working replacement. Each tween is a component on
// its target that moves it over frames (Hash, ValueTo, MoveTo, ScaleTo, RotateTo, FadeFrom), with
// time, delay, easetype, looptype, islocal, onupdate, oncomplete and ignoreTimeScale. Keys are
// case-insensitive; numbers may come as int, float or double.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only four of iTween's ease types exist in this stub.
	/// </summary>
	public enum EaseType { linear, easeOutQuad, easeOutElastic, easeOutBack }

	/// <summary>
	/// There is no pingPong here, unlike iTween's LoopType.
	/// </summary>
	public enum LoopType { none, loop }

	string kind;
	Hashtable args;
	float delay, elapsed;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash (params object[] pairs)
	{
		Hashtable h = new Hashtable (StringComparer.OrdinalIgnoreCase);
		// In this stub a trailing key with no value is dropped, whereas iTween logs an error and
		// returns null for an odd number of arguments.
		for (int i = 0; i + 1 < pairs.Length; i += 2)
			h [pairs [i]] = pairs [i + 1];
		return h;
	}

	public static void ValueTo (GameObject target, Hashtable args)
	{
		Launch (target, "value", args);
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, "move", args);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, "scale", args);
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Launch (target, "rotate", args);
	}

	public static void FadeFrom (GameObject target, Hashtable args)
	{
		iTween t = Launch (target, "fade", args);
		t.to.x = Alpha (target, -1);
		Alpha (target, t.Number ("a", 0));
	}

	static iTween Launch (GameObject target, string kind, Hashtable args)
	{
		if (kind != "value")
			foreach (Component old in target.components.ToArray ())
				if (old is iTween && ((iTween)old).kind == kind)
					Destroy (old);
		iTween t = target.AddComponent<iTween> ();
		t.kind = kind;
		t.args = args;
		t.delay = t.Number ("delay", 0);
		return t;
	}

	bool Flag (string key)
	{
		return args.ContainsKey (key) && (bool)args [key];
	}

	float Number (string key, float otherwise)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	/// <summary>Sets the alpha of the object's SpriteRenderer or Image (unless below 0) and returns the one it had.</summary>
	static float Alpha (GameObject target, float alpha)
	{
		SpriteRenderer sr = target.GetComponent<SpriteRenderer> ();
		Image img = target.GetComponent<Image> ();
		Color c = sr ? sr.color : img ? img.color : Color.white;
		float had = c.a;
		c.a = alpha < 0 ? had : alpha;
		if (sr)
			sr.color = c;
		if (img)
			img.color = c;
		return had;
	}

	Vector3 Current ()
	{
		if (kind == "move")
			return Flag ("islocal") ? transform.localPosition : transform.position;
		if (kind == "scale")
			return transform.localScale;
		if (kind == "rotate")
			return transform.eulerAngles;
		return new Vector3 (kind == "fade" ? Number ("a", 0) : Number ("from", 0), 0, 0);
	}

	void Begin ()
	{
		from = Current ();
		if (kind == "fade")
			return;
		to = args.ContainsKey ("position") ? (Vector3)args ["position"] : from;
		to.x = Number ("x", to.x);
		to.y = Number ("y", to.y);
		to.z = Number ("z", to.z);
		if (kind == "value")
			to.x = Number ("to", 0);
	}

	void Update ()
	{
		float dt = Flag ("ignoretimescale") ? Time.unscaledDeltaTime : Time.deltaTime;
		if (delay > 0) {
			delay -= dt;
			return;
		}
		if (!begun) {
			begun = true;
			Begin ();
		}
		elapsed += dt;
		float time = Number ("time", 1);
		float p = time > 0 ? Mathf.Clamp01 (elapsed / time) : 1;
		Apply (from + (to - from) * Ease (p));
		if (p < 1)
			return;
		if (args.ContainsKey ("looptype") && (LoopType)args ["looptype"] == LoopType.loop) {
			elapsed = 0;
			return;
		}
		Destroy (this);
		if (args.ContainsKey ("oncomplete"))
			gameObject.SendMessage ((string)args ["oncomplete"]);
	}

	void Apply (Vector3 v)
	{
		if (kind == "move" && Flag ("islocal"))
			transform.localPosition = v;
		else if (kind == "move")
			transform.position = v;
		else if (kind == "scale")
			transform.localScale = v;
		else if (kind == "rotate")
			transform.eulerAngles = v;
		else if (kind == "fade")
			Alpha (gameObject, v.x);
		else if (args.ContainsKey ("onupdate"))
			gameObject.SendMessage ((string)args ["onupdate"], v.x);
	}

	float Ease (float p)
	{
		EaseType ease = args.ContainsKey ("easetype") ? (EaseType)args ["easetype"] : EaseType.linear;
		if (ease == EaseType.easeOutQuad)
			return 1 - (1 - p) * (1 - p);
		if (ease == EaseType.easeOutElastic)
			return p <= 0 || p >= 1 ? p : (float)(Math.Pow (2, -10 * p) * Math.Sin ((p * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
		if (ease == EaseType.easeOutBack)
			return 1 + 2.70158f * (p - 1) * (p - 1) * (p - 1) + 1.70158f * (p - 1) * (p - 1);
		return p;
	}
}
