// Stand-in for the Unity engine (UnityEngine): the built-in components the scripts use. Plain:
// world position is the parent's position plus localPosition; rotation and scale of parents are not applied.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public Vector3 position {
			get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
			set { localPosition = parentTransform ? value - parentTransform.position : value; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value)
					value.children.Add (this);
				position = world;
			}
		}

		public void Rotate (Vector3 angles)
		{
			eulerAngles += angles;
		}

		public void Rotate (float x, float y, float z)
		{
			Rotate (new Vector3 (x, y, z));
		}

		public void Translate (Vector3 translation)
		{
			position += translation;
		}

		public Transform FindChild (string name)
		{
			foreach (Transform child in children)
				if (child.name == name)
					return child;
			return null;
		}
	}

	/// <summary>A box (center, size) at its object's world position.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 velocity;

		public void MovePosition (Vector3 position)
		{
			transform.position = position;
		}
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor = Color.black;
		public RenderTexture targetTexture;

		public static Camera main {
			get {
				foreach (Camera cam in Object.FindObjectsOfType<Camera> ())
					if (cam.enabled)
						return cam;
				return null;
			}
		}
	}

	/// <summary>Records and prints the triggers it is given; clips and animation are scene art.</summary>
	public class Animator : Behaviour
	{
		public List<string> triggers = new List<string> ();

		public void SetTrigger (string name)
		{
			triggers.Add (name);
			Debug.Log ("Animator " + gameObject.name + ": " + name);
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	/// <summary>Plays a clip by printing it; there is no sound device here.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, isPlaying;

		public void PlayDelayed (float delay)
		{
			isPlaying = true;
			Debug.Log ("Sound " + gameObject.name + ": " + clip.name + (loop ? " (loop)" : "") + (delay > 0 ? " in " + delay + " s" : ""));
		}

		public void Stop ()
		{
			isPlaying = false;
			Debug.Log ("Sound " + gameObject.name + ": stop");
		}
	}
}
