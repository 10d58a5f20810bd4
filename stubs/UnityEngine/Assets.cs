// Stand-in for the Unity engine (UnityEngine): assets (placeholder art, a shader, materials and
// images). Nothing is drawn; Graphics.Blit copies the image.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Shader : Object
	{
		public bool isSupported { get { return true; } }
	}

	/// <summary>An image: one colour a pixel.</summary>
	public class RenderTexture : Texture
	{
		public Color[] pixels = new Color[4];

		public RenderTexture (Color fill)
		{
			for (int i = 0; i < pixels.Length; i++)
				pixels [i] = fill;
		}
	}

	/// <summary>Keeps the values it is given, and prints a value when it changes.</summary>
	public class Material : Object
	{
		public Shader shader;
		Dictionary<string, object> values = new Dictionary<string, object> ();

		public Material (Shader shader)
		{
			this.shader = shader;
		}

		void Set (string name, object value)
		{
			object old;
			if (!values.TryGetValue (name, out old) || !Equals (old, value))
				Debug.Log ("Material " + shader.name + ": " + name + " = " + (value is Object ? ((Object)value).name : value));
			values [name] = value;
		}

		public void SetFloat (string name, float value)
		{
			Set (name, value);
		}

		public void SetTexture (string name, Texture value)
		{
			Set (name, value);
		}

		public float GetFloat (string name)
		{
			return (float)values [name];
		}

		public Texture GetTexture (string name)
		{
			return (Texture)values [name];
		}
	}

	public static class Graphics
	{
		public static void Blit (RenderTexture source, RenderTexture dest, Material mat)
		{
			source.pixels.CopyTo (dest.pixels, 0);
		}
	}
}
