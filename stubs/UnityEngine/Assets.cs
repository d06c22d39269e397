// Stand-in for the Unity engine: renderers, materials, textures, text assets, Resources from the
// folder beside the program, WWW for local files, and audio that prints what it plays.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net;

namespace UnityEngine
{
	public class Renderer : Component
	{
		private Material own;

		/// <summary>Each renderer gets a material of its own when first asked.</summary>
		public Material material
		{
			get { return own ?? (own = new Material()); }
			set { own = value; }
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Shader : Object
	{
	}

	public class Texture : Object
	{
		public int width;
		public int height;
		public TextureWrapMode wrapMode;
		public FilterMode filterMode;
	}

	public class Texture2D : Texture
	{
		/// <summary>A texture with the size that the PNG's header gives.</summary>
		internal static Texture2D FromPng(string name, byte[] png)
		{
			Texture2D texture = new Texture2D();
			texture.name = name;
			texture.width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16));
			texture.height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20));
			return texture;
		}
	}

	public enum TextureWrapMode { Repeat, Clamp }

	public enum FilterMode { Point, Bilinear, Trilinear }

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>path.txt as a TextAsset or path.png as a Texture2D from Resources/ beside the program; else null.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".txt"))
				return new TextAsset { name = path, text = File.ReadAllText(file + ".txt") };
			if (File.Exists(file + ".png"))
				return Texture2D.FromPng(path, File.ReadAllBytes(file + ".png"));
			return null;
		}
	}

	/// <summary>Reads file:// addresses at once; a coroutine that yields it goes on in the next frame.</summary>
	public class WWW
	{
		public Texture2D texture;

		public WWW(string url)
		{
			texture = Texture2D.FromPng(url, File.ReadAllBytes(new Uri(url).LocalPath));
		}

		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public void Play()
		{
			Debug.Log("Audio: " + clip.name + (loop ? " (loop)" : string.Empty));
		}

		public void PlayOneShot(AudioClip clip)
		{
			Debug.Log("Audio: " + clip.name);
		}
	}
}
