// Stand-in for the Unity engine's built-in components and services that the game's scripts call: renderers,
// textures and sprites (pixels kept in memory), Resources (the placeholder images in Resources/), PlayerPrefs
// (kept in a file), Input and Time (set by the host), the orthographic camera, and the parts that have no device
// here (animation, sound, particles), which keep their state. Application and Debug print what happened.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using StbImageSharp;

namespace UnityEngine
{
	public class Material : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Texture2D : Object
	{
		Color[] pixels;
		public int width { get; private set; }
		public int height { get; private set; }

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
			for (int i = 0; i < pixels.Length; i++)
				pixels [i] = Color.white;
		}

		internal override Object Clone (Dictionary<Object, Object> copies)
		{
			var copy = new Texture2D (width, height) { name = name + "(Clone)" };
			Array.Copy (pixels, copy.pixels, pixels.Length);
			return copy;
		}

		// Outside the texture the edge pixel is read, as with Unity's clamp wrap mode.
		public Color GetPixel (int x, int y)
		{
			x = x < 0 ? 0 : x >= width ? width - 1 : x;
			y = y < 0 ? 0 : y >= height ? height - 1 : y;
			return pixels [y * width + x];
		}

		public Color[] GetPixels () { return (Color[])pixels.Clone (); }

		public Color[] GetPixels (int x, int y, int blockWidth, int blockHeight)
		{
			var block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				Array.Copy (pixels, (y + j) * width + x, block, j * blockWidth, blockWidth);
			return block;
		}

		public void SetPixel (int x, int y, Color color)
		{
			if (x >= 0 && x < width && y >= 0 && y < height)
				pixels [y * width + x] = color;
		}

		public void SetPixels (Color[] colors) { Array.Copy (colors, pixels, pixels.Length); }

		public void SetPixels (int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int j = 0; j < blockHeight; j++)
				Array.Copy (colors, j * blockWidth, pixels, (y + j) * width + x, blockWidth);
		}

		/// <summary>
		/// Apply does nothing in this stub, unlike Unity, where it uploads the changed pixels to
		/// the graphics card. Here SetPixel and SetPixels change the one in-memory array that
		/// GetPixel reads.
		/// </summary>
		public void Apply () { }

		// Rows of a PNG run from the top, a texture's from the bottom.
		internal static Texture2D FromPng (byte[] data, string name)
		{
			ImageResult image = ImageResult.FromMemory (data, ColorComponents.RedGreenBlueAlpha);
			var texture = new Texture2D (image.Width, image.Height) { name = name };
			for (int y = 0; y < image.Height; y++)
				for (int x = 0; x < image.Width; x++) {
					int i = ((image.Height - 1 - y) * image.Width + x) * 4;
					byte[] d = image.Data;
					texture.pixels [y * image.Width + x] = new Color (d [i] / 255f, d [i + 1] / 255f, d [i + 2] / 255f, d [i + 3] / 255f);
				}
			return texture;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		/// <summary>
		/// This stub ignores the rect and pivot, so the sprite keeps the whole texture and its
		/// name. Unity's sprite covers only the given rect and is placed around the given pivot.
		/// </summary>
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, name = texture.name };
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Texture2D> loaded = new Dictionary<string, Texture2D> ();

		internal static void Reset () { loaded.Clear (); }

		static string Root { get { return Path.Combine (AppContext.BaseDirectory, "Resources"); } }

		static Object LoadFile (string file, Type type)
		{
			if (!loaded.TryGetValue (file, out Texture2D texture)) {
				texture = Texture2D.FromPng (File.ReadAllBytes (file), Path.GetFileNameWithoutExtension (file));
				loaded [file] = texture;
			}
			if (type.IsAssignableFrom (typeof (Texture2D)))
				return texture;
			if (type == typeof (Sprite))
				return Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
			return null;
		}

		public static T Load<T> (string path) where T : Object
		{
			string file = Path.Combine (Root, path + ".png");
			return File.Exists (file) ? (T)LoadFile (file, typeof (T)) : null;
		}

		public static T[] LoadAll<T> (string path) where T : Object
		{
			string folder = Path.Combine (Root, path);
			if (!Directory.Exists (folder))
				return new T[0];
			var files = new List<string> (Directory.GetFiles (folder, "*.png"));
			files.Sort (StringComparer.Ordinal);
			var assets = new List<T> ();
			foreach (string file in files)
				assets.Add ((T)LoadFile (file, typeof (T)));
			return assets.ToArray ();
		}

		/// <summary>
		/// Frees nothing and returns nothing here, unlike Unity, which unloads assets no longer
		/// referenced and returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets () { }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		internal static void Reset () { values = null; }

		static Dictionary<string, int> Values ()
		{
			if (values == null) {
				values = new Dictionary<string, int> ();
				if (File.Exists (Engine.PrefsFile))
					foreach (string line in File.ReadAllLines (Engine.PrefsFile)) {
						int eq = line.LastIndexOf ('=');
						if (eq > 0)
							values [line.Substring (0, eq)] = int.Parse (line.Substring (eq + 1), CultureInfo.InvariantCulture);
					}
			}
			return values;
		}

		public static int GetInt (string key)
		{
			return Values ().TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			Values () [key] = value;
			var lines = new List<string> ();
			foreach (var pair in values)
				lines.Add (pair.Key + "=" + pair.Value.ToString (CultureInfo.InvariantCulture));
			// Every SetInt rewrites the whole file at once, whereas Unity writes PlayerPrefs to
			// disk only on PlayerPrefs.Save or when the application quits.
			File.WriteAllLines (Engine.PrefsFile, lines);
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		static bool held, down, up;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();

		public static Vector3 mousePosition;
		public static bool multiTouchEnabled = true;

		internal static void Reset ()
		{
			held = down = up = false;
			keysDown.Clear ();
			mousePosition = Vector3.zero;
			multiTouchEnabled = true;
		}

		internal static void Press (Vector3 position)
		{
			mousePosition = position;
			held = down = true;
		}

		internal static void Release ()
		{
			held = false;
			up = true;
		}

		internal static void PressKey (KeyCode key) { keysDown.Add (key); }

		internal static void EndFrame ()
		{
			down = up = false;
			keysDown.Clear ();
		}

		public static bool GetMouseButtonDown (int button) { return button == 0 && down; }
		public static bool GetMouseButton (int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && up; }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }

		// No keyboard axes here: the joystick alone steers.
		public static float GetAxis (string axisName) { return 0f; }
	}

	public static class Time
	{
		internal static double timeExact;

		public static int frameCount { get; private set; }
		public static float fixedTime { get { return (float)timeExact; } }
		public static float deltaTime { get { return Engine.FrameTime; } }
		public static float unscaledDeltaTime { get { return Engine.FrameTime; } }

		internal static void Reset ()
		{
			timeExact = 0;
			frameCount = 0;
		}

		internal static void Advance ()
		{
			frameCount++;
			timeExact = frameCount * (double)Engine.FrameTime;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag ("MainCamera");
				return go ? go.GetComponent<Camera> () : null;
			}
		}

		public float orthographicSize = 5.4f;
		/// <summary>
		/// Fixed sizes that can be set in this stub. Unity's pixelWidth and pixelHeight are
		/// read-only and follow the screen or render target.
		/// </summary>
		public int pixelWidth = 1200;
		public int pixelHeight = 2000;

		float UnitsPerPixel { get { return 2f * orthographicSize / pixelHeight; } }

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3 (c.x + (position.x - pixelWidth / 2f) * UnitsPerPixel, c.y + (position.y - pixelHeight / 2f) * UnitsPerPixel, c.z + position.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3 ((position.x - c.x) / UnitsPerPixel + pixelWidth / 2f, (position.y - c.y) / UnitsPerPixel + pixelHeight / 2f, position.z - c.z);
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (ScreenToWorldPoint (new Vector3 (position.x, position.y, 0)), transform.forward);
		}
	}

	public class Animation : Behaviour
	{
		public string lastPlayed;

		/// <summary>
		/// This stub only records the name and always returns true, unlike Unity, which returns
		/// false when no clip of that name exists.
		/// </summary>
		public bool Play (string animation)
		{
			lastPlayed = animation;
			return true;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) { bools [name] = value; }
	}

	public class AudioSource : Behaviour
	{
		bool playing;

		public bool isPlaying { get { return playing && enabled && gameObject.activeInHierarchy; } }
		public void Play () { playing = true; }
		public void Pause () { playing = false; }
	}

	public class ParticleSystem : Component
	{
		public float duration = 1f;
		public float startLifetime = 1f;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
		public float maxEnergy = 1f;
	}

	public static class Application
	{
		public static void Quit ()
		{
			Engine.Print ("[Application.Quit] the application quits");
			Engine.QuitRequested = true;
		}
		public static void OpenURL (string url) { Engine.Print ("[Application.OpenURL] " + url); }
	}

	public static class Debug
	{
		public static void Log (object message) { Engine.Print ("[Debug.Log] " + message); }
	}
}
