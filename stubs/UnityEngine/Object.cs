// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour and
// MonoBehaviour, run by Host the way the Unity player runs them. Called members only.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal int id = ++lastId;
		internal bool destroyed;
		string objName;
		public HideFlags hideFlags;

		public virtual string name { get { return objName; } set { objName = value; } }

		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object o)
		{
			return ReferenceEquals (this, o);
		}

		public override int GetHashCode ()
		{
			return id;
		}

		internal Object Copy ()
		{
			Object o = (Object)MemberwiseClone ();
			o.id = ++lastId;
			return o;
		}

		/// <summary>
		/// Only a GameObject can be cloned here, and any other type fails the cast. Unity also
		/// accepts a component, clones its object and returns the copied component.
		/// </summary>
		public static T Instantiate<T> (T original) where T : Object
		{
			return (T)(Object)Host.Clone ((GameObject)(Object)original);
		}

		/// <summary>
		/// The object is destroyed at once here, as with DestroyImmediate. Unity's Destroy waits
		/// until after the current Update loop.
		/// </summary>
		public static void Destroy (Object o)
		{
			Host.Destroy (o);
		}

		public static void DestroyImmediate (Object o)
		{
			Host.Destroy (o);
		}

		/// <summary>
		/// A component passed here fails the cast. Unity accepts one and keeps its whole object
		/// across loads.
		/// </summary>
		public static void DontDestroyOnLoad (Object o)
		{
			((GameObject)o).persistent = true;
		}

		public static T[] FindObjectsOfType<T> () where T : Component
		{
			List<T> found = new List<T> ();
			foreach (GameObject g in Host.objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is T)
							found.Add ((T)c);
			return found.ToArray ();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool inScene = true, persistent;
		public Transform transform;
		public bool activeSelf = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		internal GameObject ()
		{
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (activeSelf == value)
				return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was == activeInHierarchy)
				return;
			if (value)
				Host.Activate (this);
			else
				Host.Deactivate (this);
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default (T);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			Host.Added (c);
			return c;
		}

		public void SendMessage (string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour && Host.Find (c.GetType (), methodName) != null) {
					received = true;
					Host.Call (c, methodName, value == null ? new object[0] : new object[] { value });
				}
			if (!received)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name)
		{
			foreach (GameObject g in Host.objects)
				if (g.name == name && g.activeInHierarchy)
					return g;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, enabledCalled;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (value)
					Host.Wake (this);
				else
					Host.Disable (this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			Host.AddTimer (this, methodName, time, -1);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Host.AddTimer (this, methodName, time, repeatRate);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Host.StartRoutine (this, routine);
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)Host.Call (this, methodName, new object[0]));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}
}
