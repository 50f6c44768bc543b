// Stand-in for Unity's built-in components, assets and services (part of the UnityEngine.dll
// stand-in, see Host.cs).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fov = 60;
		/// <summary>The camera that renders the frame.</summary>
		public static Camera current;
		public static void SetupCurrent(Camera cam) { current = cam; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
		public Vector2 GetTextureOffset(string propertyName) { return offsets.TryGetValue(propertyName, out Vector2 v) ? v : new Vector2(); }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component
	{
	}

	public struct ContactPoint
	{
		public Vector3 normal;
	}

	public class Collision
	{
		public Rigidbody rigidbody;
		public ContactPoint[] contacts;
		public Vector3 relativeVelocity;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public bool loop, playOnAwake = true;
		public float volume = 1;
		/// <summary>
		/// Stop does nothing in this stub, unlike Unity, where it halts the source's playback.
		/// </summary>
		public void Stop() { }
		/// <summary>
		/// In this stub a one-shot plays no sound; it only records the clip's name and volume scale
		/// as an event. Unity plays the clip.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { Host.Events.Add("sound: " + (clip != null ? clip.name : "none") + " at " + volumeScale); }
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1;
	}

	public class TextAsset : Object
	{
		public string text;
		public override string ToString() { return text; }
	}

	/// <summary>Assets from the Resources folder beside the program: text as TextAsset (a UTF-8 BOM
	/// kept, as Unity's is), images as a blank Texture2D named by the path.</summary>
	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, System.Type type)
		{
			string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(file);
			string found = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(file) + ".*").FirstOrDefault() : null;
			if (found == null) return null;
			byte[] bytes = File.ReadAllBytes(found);
			Object asset;
			if (found.EndsWith(".png"))
				asset = new Texture2D { name = path, width = Size(bytes, 16), height = Size(bytes, 20) };
			else
				asset = new TextAsset { name = path, text = new UTF8Encoding(false).GetString(bytes) };
			return type.IsInstanceOfType(asset) ? asset : null;
		}

		static int Size(byte[] png, int at) { return png[at] << 24 | png[at + 1] << 16 | png[at + 2] << 8 | png[at + 3]; }
	}

	/// <summary>Kept in PlayerPrefs.txt in the working directory, one "key TAB value" a line, so
	/// values last from run to run as on a device.</summary>
	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";

		static Dictionary<string, string> Read()
		{
			return System.IO.File.Exists(File)
				? System.IO.File.ReadAllLines(File).Where(l => l.Contains('\t')).ToDictionary(l => l.Split('\t')[0], l => l.Split('\t')[1])
				: new Dictionary<string, string>();
		}

		public static int GetInt(string key) { return Read().TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0; }
		public static string GetString(string key) { return Read().TryGetValue(key, out string v) ? v : ""; }

		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value.ToString();
			System.IO.File.WriteAllLines(File, prefs.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public class ExecuteInEditMode : System.Attribute
	{
	}

	public class HideInInspector : System.Attribute
	{
	}

	public class AddComponentMenu : System.Attribute
	{
		/// <summary>
		/// The menu name is ignored here. In Unity it places the component in the editor's Add
		/// Component menu.
		/// </summary>
		public AddComponentMenu(string menuName) { }
	}
}
