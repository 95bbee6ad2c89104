// Stand-in for the Unity engine API (UnityEngine), not the real engine: Debug, PlayerPrefs,
// Screen, TouchScreenKeyboard, Sprite, Texture2D, audio, Animator, attributes, and empty types
// that only the game's ES2Init names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>Everything goes to standard output.</summary>
	public static class Debug
	{
		public static void Log(object message) => Console.Out.WriteLine(message == null ? "Null" : message.ToString());
		public static void LogWarning(object message) => Log(message);
		public static void LogError(object message) => Log(message);
		public static void LogException(Exception exception) => Log(exception);
	}

	/// <summary>Kept in PlayerPrefs.txt in persistentDataPath, written on each change, read again when that folder changes.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string loadedFrom;

		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value ?? "");
		public static int GetInt(string key, int defaultValue = 0) => Get(key) is int ? (int)Get(key) : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => Get(key) is float ? (float)Get(key) : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Get(key) as string ?? defaultValue;

		public static void DeleteKey(string key) => Change(() => values.Remove(key));
		public static void DeleteAll() => Change(values.Clear);
		static void Set(string key, object value) => Change(() => values[key] = value);

		static object Get(string key)
		{
			Load();
			object v;
			return values.TryGetValue(key, out v) ? v : null;
		}

		static void Change(Action change)
		{
			Load();
			change();
			Save();
		}

		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

		// One "type<TAB>key<TAB>value" line each, with \\ \t \n \r escaped.
		static void Load()
		{
			if (Application.persistentDataPath == loadedFrom)
				return;
			loadedFrom = Application.persistentDataPath;
			values.Clear();
			if (!File.Exists(FilePath))
				return;
			foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
					continue;
				string key = Unescape(parts[1]), text = Unescape(parts[2]);
				values[key] = parts[0] == "int" ? int.Parse(text, CultureInfo.InvariantCulture)
					: parts[0] == "float" ? float.Parse(text, CultureInfo.InvariantCulture) : (object)text;
			}
		}

		static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in values)
			{
				object v = pair.Value;
				string text = v is float ? ((float)v).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);
				sb.Append(v is int ? "int" : v is float ? "float" : "string").Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(text)).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
		}

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i] == '\\' && i + 1 < s.Length ? s[++i] : '\0';
				sb.Append(c == '\0' ? s[i] : c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}
	}

	public enum ScreenOrientation { Portrait = 1 }

	public static class Screen
	{
		/// <summary>
		/// This value is only stored; setting it rotates nothing, whereas in Unity on a device it
		/// changes the screen orientation.
		/// </summary>
		public static ScreenOrientation orientation { get; set; }
	}

	public enum TouchScreenKeyboardType { Default = 0 }

	public class TouchScreenKeyboard
	{
		/// <summary>Stand-in only: the last keyboard opened, which the host types into.</summary>
		public static TouchScreenKeyboard Opened;
		public static bool hideInput { get; set; }

		string value = "";

		TouchScreenKeyboard() { }

		public string text { get => value; set => this.value = value ?? ""; }
		public bool active { get; set; }
		public bool done { get; set; }

		/// <summary>
		/// Only text is used; the keyboard type, autocorrection, multiline, secure and alert
		/// arguments are ignored, while Unity passes them to the device keyboard.
		/// </summary>
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default, bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false)
		{
			if (Opened != null)
				Opened.active = false;
			Opened = new TouchScreenKeyboard { text = text, active = true };
			return Opened;
		}
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		Vector2 pivotNormalized;

		Sprite() { }

		/// <summary>pivot is relative to the rect (0..1).</summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			return new Sprite { texture = texture, rect = rect, pivotNormalized = pivot, pixelsPerUnit = pixelsPerUnit };
		}

		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Rect textureRect => rect;
		public float pixelsPerUnit { get; private set; }
		/// <summary>In pixels within the rect, as in Unity.</summary>
		public Vector2 pivot => new Vector2(pivotNormalized.x * rect.width, pivotNormalized.y * rect.height);

		/// <summary>Size = rect size / pixelsPerUnit; center = (0.5 - pivot) * size.</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f);
				return new Bounds(new Vector3((0.5f - pivotNormalized.x) * size.x, (0.5f - pivotNormalized.y) * size.y, 0f), size);
			}
		}
	}

	public class AudioClip : Object
	{
		internal AudioClip() { }
	}

	/// <summary>Plays nothing: a play that is not muted prints "♪ clip" through Debug.Log.</summary>
	public class AudioSource : Behaviour
	{
		float vol = 1f;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool isPlaying { get; private set; }
		public float volume { get => vol; set => vol = Mathf.Clamp01(value); }

		public void Play()
		{
			if (clip == null)
				return;
			// This stays true until Stop is called, looping or not, since a clip here has no
			// length; in Unity it turns false when a non-looping clip ends.
			isPlaying = true;
			Hear(clip);
		}

		public void PlayOneShot(AudioClip clip) => Hear(clip);
		public void Stop() => isPlaying = false;

		void Hear(AudioClip played)
		{
			if (!mute && played != null)
				Debug.Log("♪ " + played.name);
		}
	}

	/// <summary>No controller: Play records the state and when; every state lasts one second.</summary>
	public class Animator : Behaviour
	{
		string state = "";
		float since = Time.time;
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void Play(string stateName)
		{
			state = stateName;
			since = Time.time;
		}

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.ContainsKey(name) && bools[name];
		public bool IsInTransition(int layerIndex) => false;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state, Time.time - since);

		internal override Component CloneFor(GameObject owner)
		{
			Animator copy = (Animator)base.CloneFor(owner);
			copy.bools = new Dictionary<string, bool>(bools);
			return copy;
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		readonly float seconds;

		internal AnimatorStateInfo(string state, float seconds) { this.state = state; this.seconds = seconds; }

		public bool IsName(string name) => name == state || name == "Base Layer." + state;
		/// <summary>Seconds since Play: each state lasts one second.</summary>
		public float normalizedTime => seconds;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	// Only named by the game's ES2Init: empty.
	public class Mesh : Object { }
	public class Material : Object { }
	public class BoxCollider : Component { }
	public class CapsuleCollider : Component { }
	public class SphereCollider : Component { }
	public class MeshCollider : Component { }
	public class SkinnedMeshRenderer : Component { }
	public struct Quaternion { }
	public struct Vector4 { }
	public struct Color32 { }
	public struct Matrix4x4 { }
	public struct BoneWeight { }
}
