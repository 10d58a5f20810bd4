// Stand-in for the Unity player: the host-facing entry (not Unity API) that the example and the
// tests use to register scene builders, load scenes and run frames, and the lifecycle that runs
// the scripts as the player does (Awake, OnEnable, Start, Update, FixedUpdate, Invoke, coroutines,
// triggers, camera effects, scene loads at the end of a frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float Step = 0.02f;
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float rate;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
			public int frame;
		}

		static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		internal static List<GameObject> objects = new List<GameObject> ();
		static List<Timer> timers = new List<Timer> ();
		static List<Routine> routines = new List<Routine> ();
		static List<Action> posted = new List<Action> ();
		static HashSet<long> touching = new HashSet<long> ();
		static bool building;
		static string pendingLoad, lastError;
		static double now;
		static int frame;

		public static void Register (string scene, Action build)
		{
			scenes [scene] = build;
		}

		/// <summary>Keeps a built object out of the scene, as a prefab: it does not run.</summary>
		public static void Prefab (GameObject prefab)
		{
			objects.Remove (prefab);
			prefab.inScene = false;
			foreach (Transform child in prefab.transform.children)
				Prefab (child.gameObject);
		}

		/// <summary>Runs an action at the next frame, as a plug-in's message from the device would.</summary>
		public static void Post (Action action)
		{
			posted.Add (action);
		}

		public static void Run (float seconds)
		{
			for (int i = Mathf.RoundToInt (seconds / Step); i > 0; i--)
				Frame ();
		}

		internal static void LoadLater (string scene)
		{
			pendingLoad = scene;
		}

		public static void Load (string scene)
		{
			Action build;
			if (!scenes.TryGetValue (scene, out build)) {
				Debug.Log ("Scene '" + scene + "' couldn't be loaded");
				return;
			}
			foreach (GameObject g in objects.ToArray ())
				if (!g.transform.parent && !g.persistent)
					Destroy (g);
			Application.loadedLevelName = scene;
			touching.Clear ();
			building = true;
			build ();
			building = false;
			foreach (GameObject g in objects.ToArray ())
				if (!g.transform.parent && g.activeSelf)
					Activate (g);
		}

		public static void Frame ()
		{
			frame++;
			// Every frame here lasts exactly Step seconds, scaled by timeScale. Unity's frame time
			// varies from frame to frame.
			Time.deltaTime = Step * Time.timeScale;
			Time.unscaledDeltaTime = Step;
			now += Time.deltaTime;
			foreach (MonoBehaviour b in Live ())
				if (!b.started && b.enabledCalled) {
					b.started = true;
					Call (b, "Start", new object[0]);
				}
			// Update runs here before FixedUpdate, and each runs once per frame, with triggers
			// after both. Unity runs FixedUpdate first, as often as its fixed timestep calls for,
			// and runs physics and trigger messages after it and before Update.
			Each ("Update");
			Each ("FixedUpdate");
			Fall ();
			Timers ();
			Routines ();
			Triggers ();
			Action[] actions = posted.ToArray ();
			posted.Clear ();
			foreach (Action a in actions)
				a ();
			Render ();
			if (pendingLoad != null) {
				string scene = pendingLoad;
				pendingLoad = null;
				Load (scene);
			}
		}

		static List<MonoBehaviour> Live ()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour> ();
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour> ())
				if (b.enabledCalled)
					live.Add (b);
			return live;
		}

		static void Each (string method)
		{
			foreach (MonoBehaviour b in Live ())
				if (b.started && b.enabledCalled)
					Call (b, method, new object[0]);
		}

		// Lifecycle

		internal static void Added (Component c)
		{
			if (!building && c.gameObject.inScene && c.gameObject.activeInHierarchy)
				Wake (c);
		}

		internal static void Activate (GameObject g)
		{
			if (building || !g.inScene)
				return;
			foreach (Component c in g.components.ToArray ()) {
				if (!g.activeInHierarchy)
					return;
				Wake (c);
			}
			foreach (Transform child in g.transform.children.ToArray ())
				if (child.gameObject.activeSelf && g.activeInHierarchy)
					Activate (child.gameObject);
		}

		internal static void Wake (Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || building || !c.gameObject.inScene || !c.gameObject.activeInHierarchy)
				return;
			if (!b.awoken) {
				b.awoken = true;
				Call (b, "Awake", new object[0]);
			}
			if (b.enabled && !b.enabledCalled && c.gameObject.activeInHierarchy) {
				b.enabledCalled = true;
				Call (b, "OnEnable", new object[0]);
			}
		}

		internal static void Disable (Behaviour b)
		{
			if (!b.enabledCalled)
				return;
			b.enabledCalled = false;
			Call (b, "OnDisable", new object[0]);
		}

		internal static void Deactivate (GameObject g)
		{
			routines.RemoveAll (r => r.owner.gameObject == g);
			foreach (Component c in g.components.ToArray ())
				if (c is Behaviour)
					Disable ((Behaviour)c);
			foreach (Transform child in g.transform.children.ToArray ())
				if (child.gameObject.activeSelf)
					Deactivate (child.gameObject);
		}

		internal static void Destroy (Object o)
		{
			if (!o)
				return;
			GameObject g = o as GameObject;
			if (g == null) {
				if (o is Behaviour)
					Disable ((Behaviour)o);
				o.destroyed = true;
				if (o is Component)
					((Component)o).gameObject.components.Remove ((Component)o);
				return;
			}
			if (g.activeInHierarchy)
				Deactivate (g);
			foreach (Component c in g.components.ToArray ())
				if (c is Behaviour && ((Behaviour)c).awoken)
					Call (c, "OnDestroy", new object[0]);
			foreach (Transform child in g.transform.children.ToArray ())
				Destroy (child.gameObject);
			foreach (Component c in g.components)
				c.destroyed = true;
			if (g.transform.parent)
				g.transform.parent.children.Remove (g.transform);
			g.destroyed = true;
			objects.Remove (g);
			timers.RemoveAll (t => t.owner.gameObject == g);
			routines.RemoveAll (r => r.owner.gameObject == g);
		}

		// Instantiate: the whole hierarchy with its components, references into it pointing at the clones.

		internal static GameObject Clone (GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			List<GameObject> made = new List<GameObject> ();
			GameObject root = CloneTree (original, map, made);
			root.name = original.name + "(Clone)";
			foreach (GameObject g in made)
				foreach (Component c in g.components)
					Remap (c, map);
			root.transform.parent = null;
			if (root.activeSelf)
				Activate (root);
			return root;
		}

		static GameObject CloneTree (GameObject source, Dictionary<Object, Object> map, List<GameObject> made)
		{
			GameObject g = new GameObject ();
			g.name = source.name;
			g.activeSelf = source.activeSelf;
			map [source] = g;
			made.Add (g);
			objects.Add (g);
			foreach (Component c in source.components) {
				Component copy = (Component)c.Copy ();
				copy.gameObject = g;
				if (copy is Behaviour) {
					((Behaviour)copy).awoken = false;
					((Behaviour)copy).enabledCalled = false;
				}
				if (copy is MonoBehaviour)
					((MonoBehaviour)copy).started = false;
				g.components.Add (copy);
				map [c] = copy;
			}
			g.transform = (Transform)map [source.transform];
			foreach (Transform child in source.transform.children)
				CloneTree (child.gameObject, map, made);
			return g;
		}

		static void Remap (Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType (); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (All)) {
					object v = f.GetValue (c);
					if (v is Object && map.ContainsKey ((Object)v))
						f.SetValue (c, map [(Object)v]);
					else if (v is Array) {
						Array a = (Array)((Array)v).Clone ();
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue (i) is Object && map.ContainsKey ((Object)a.GetValue (i)))
								a.SetValue (map [(Object)a.GetValue (i)], i);
						f.SetValue (c, a);
					} else if (v is IList && v.GetType ().IsGenericType && typeof(Object).IsAssignableFrom (v.GetType ().GetGenericArguments () [0])) {
						IList list = (IList)Activator.CreateInstance (v.GetType ());
						foreach (object item in (IList)v)
							list.Add (item is Object && map.ContainsKey ((Object)item) ? map [(Object)item] : item);
						f.SetValue (c, list);
					}
				}
		}

		// Calls by name, as the player calls messages: any access, the value turned into the parameter's type.

		internal static MethodInfo Find (Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (methods.TryGetValue (key, out m))
				return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo candidate in t.GetMethods (All))
					if (candidate.Name == name) {
						m = candidate;
						break;
					}
			methods [key] = m;
			return m;
		}

		internal static object Call (Component target, string name, object[] values)
		{
			MethodInfo m = Find (target.GetType (), name);
			if (m == null || !target)
				return null;
			ParameterInfo[] ps = m.GetParameters ();
			object[] args = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++) {
				if (i < values.Length)
					args [i] = Convert (values [i], ps [i].ParameterType);
				else if (ps [i].HasDefaultValue)
					args [i] = ps [i].DefaultValue;
				else if (ps [i].ParameterType.IsValueType)
					args [i] = Activator.CreateInstance (ps [i].ParameterType);
			}
			try {
				return m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				string error = e.InnerException.GetType ().Name + ": " + e.InnerException.Message;
				// An exception is printed only when its type and message differ from the last one
				// printed, and without a stack trace. Unity logs every exception with its stack
				// trace.
				if (error != lastError)
					Debug.Log (error + " (in " + target.GetType ().Name + "." + name + ")");
				lastError = error;
				return null;
			}
		}

		static object Convert (object value, Type type)
		{
			if (value == null || type.IsInstanceOfType (value) || !(value is IConvertible) || !type.IsPrimitive)
				return value;
			return System.Convert.ChangeType (value, type, CultureInfo.InvariantCulture);
		}

		// Invoke and coroutines

		internal static void AddTimer (MonoBehaviour owner, string method, float time, float rate)
		{
			timers.Add (new Timer { owner = owner, method = method, due = now + time, rate = rate });
		}

		static void Timers ()
		{
			foreach (Timer t in timers.ToArray ()) {
				if (t.due > now + 1e-6 || !timers.Contains (t))
					continue;
				if (t.rate > 0)
					t.due += t.rate;
				else
					timers.Remove (t);
				if (t.owner)
					Call (t.owner, t.method, new object[0]);
			}
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Resume (r);
		}

		static void Routines ()
		{
			foreach (Routine r in routines.ToArray ())
				if (r.frame < frame && r.due <= now + 1e-6 && routines.Contains (r))
					Resume (r);
		}

		static void Resume (Routine r)
		{
			bool more = false;
			try {
				more = r.owner && r.owner.gameObject.activeInHierarchy && r.body.MoveNext ();
			} catch (Exception e) {
				Debug.Log (e.GetType ().Name + ": " + e.Message);
			}
			if (!more) {
				routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.due = now + (wait == null ? 0 : wait.seconds);
			r.frame = frame;
		}

		// Physics (plain): box colliders at their object's world position, gravity for a body on nothing.

		static List<Collider> Colliders ()
		{
			List<Collider> found = new List<Collider> ();
			foreach (Collider c in Object.FindObjectsOfType<Collider> ())
				if (c.enabled)
					found.Add (c);
			return found;
		}

		static bool Overlap (Collider a, Collider b)
		{
			Vector3 d = a.transform.position + a.center - b.transform.position - b.center;
			// Sizes are halved but never multiplied by the transform's scale, and rotation is
			// ignored. Unity's box colliders scale and turn with their transform.
			Vector3 s = (a.size + b.size) * 0.5f;
			return Mathf.Abs (d.x) <= s.x && Mathf.Abs (d.y) <= s.y && Mathf.Abs (d.z) <= s.z;
		}

		/// <summary>
		/// Here any two enabled colliders that begin to overlap both get OnTriggerEnter. Unity
		/// sends it only when at least one of the pair is a trigger and at least one has a
		/// Rigidbody.
		/// </summary>
		static void Triggers ()
		{
			List<Collider> all = Colliders ();
			HashSet<long> overlapping = new HashSet<long> ();
			List<Collider> entered = new List<Collider> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (Overlap (all [i], all [j])) {
						long key = ((long)Math.Min (all [i].id, all [j].id) << 32) | (long)Math.Max (all [i].id, all [j].id);
						overlapping.Add (key);
						if (!touching.Contains (key)) {
							entered.Add (all [i]);
							entered.Add (all [j]);
						}
					}
			touching = overlapping;
			for (int i = 0; i < entered.Count; i += 2) {
				Enter (entered [i], entered [i + 1]);
				Enter (entered [i + 1], entered [i]);
			}
		}

		static void Enter (Collider self, Collider other)
		{
			if (!self.gameObject.activeInHierarchy)
				return;
			foreach (Component c in self.gameObject.components.ToArray ())
				if (c is MonoBehaviour && Find (c.GetType (), "OnTriggerEnter") != null)
					Call (c, "OnTriggerEnter", new object[] { other });
		}

		static void Fall ()
		{
			List<Collider> all = null;
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody> ()) {
				GameObject g = body.gameObject;
				if (!body.useGravity)
					continue;
				if (all == null)
					all = Colliders ();
				Collider own = g.GetComponent<Collider> ();
				bool resting = false;
				foreach (Collider c in all)
					resting |= own && c.gameObject != g && Overlap (own, c);
				body.velocity = resting ? Vector3.zero : body.velocity + Vector3.down * (9.81f * Time.deltaTime);
				g.transform.position += body.velocity * Time.deltaTime;
			}
		}

		// Cameras: OnRenderImage on a camera's components, each passing its image to the next.

		static void Render ()
		{
			foreach (Camera cam in Object.FindObjectsOfType<Camera> ()) {
				GameObject g = cam.gameObject;
				if (!cam.enabled)
					continue;
				RenderTexture image = new RenderTexture (cam.backgroundColor);
				foreach (Component c in g.components.ToArray ())
					if (c is MonoBehaviour && ((MonoBehaviour)c).enabledCalled && Find (c.GetType (), "OnRenderImage") != null) {
						RenderTexture next = new RenderTexture (Color.clear);
						Call (c, "OnRenderImage", new object[] { image, next });
						image = next;
					}
				cam.targetTexture = image;
			}
		}
	}
}
