// Stand-in for the Unity engine API (UnityEngine), not the real engine: Resources (blank
// placeholder assets; a ScriptableObject is read from Resources/<path>.json beside the program)
// and ScriptableObject.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly JsonSerializerOptions options = new JsonSerializerOptions
		{
			IncludeFields = true,
			AllowTrailingCommas = true,
			ReadCommentHandling = JsonCommentHandling.Skip,
			NumberHandling = JsonNumberHandling.AllowReadingFromString,
			PropertyNameCaseInsensitive = true,
		};

		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		public static void UnloadAsset(Object assetToUnload) { }

		/// <summary>
		/// A prefab (no type, or GameObject) is a blank GameObject asset outside every scene; a
		/// Sprite, Texture2D or AudioClip is blank; a ScriptableObject is filled from JSON, or null.
		/// The same asset comes back for the same path and type.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null)
				return null;
			Type type = systemTypeInstance ?? typeof(Object);
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject prefab = Load(path, typeof(GameObject)) as GameObject;
				return prefab == null ? null : prefab.GetComponent(type);
			}
			string key = type.FullName + ":" + path;
			Object found;
			if (cache.TryGetValue(key, out found) && found)
				return found;
			found = Create(path, type);
			if ((object)found != null)
				cache[key] = found;
			return found;
		}

		internal static void Clear()
		{
			foreach (Object o in cache.Values)
				Engine.DestroyNow(o);
			cache.Clear();
		}

		static Object Create(string path, Type type)
		{
			string last = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(Object) || type == typeof(GameObject))
				return Engine.CreateAsset(last);
			if (type == typeof(Sprite))
				return Named(Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f), 100f), last);
			if (type == typeof(Texture2D) || type == typeof(Texture))
				return Named(new Texture2D(1, 1), last);
			if (type == typeof(AudioClip))
				return Named(new AudioClip(), last);
			if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
				return LoadScriptable(path, type, last);
			return null;
		}

		static Object Named(Object o, string name)
		{
			o.name = name;
			return o;
		}

		/// <summary>Public fields from the JSON object's properties (nested lists and [Serializable] classes included).</summary>
		static ScriptableObject LoadScriptable(string path, Type type, string name)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path.Replace('/', Path.DirectorySeparatorChar) + ".json");
			if (!File.Exists(file))
				return null;
			ScriptableObject so = ScriptableObject.Make(type);
			so.name = name;
			JsonDocumentOptions docOptions = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), docOptions))
			{
				foreach (JsonProperty p in doc.RootElement.EnumerateObject())
				{
					const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
					FieldInfo f = type.GetField(p.Name, flags) ?? type.GetField(p.Name, flags | BindingFlags.IgnoreCase);
					if (f == null || f.IsInitOnly)
						continue;
					try
					{
						f.SetValue(so, p.Value.Deserialize(f.FieldType, options));
					}
					catch (JsonException e)
					{
						throw new InvalidDataException(file + ": field " + f.Name + ": " + e.Message, e);
					}
				}
			}
			ScriptableObject.Wake(so);
			return so;
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject so = Make(type);
			Wake(so);
			return so;
		}

		internal static ScriptableObject Make(Type type)
		{
			ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
			Engine.scriptables.Add(so);
			return so;
		}

		/// <summary>Awake and OnEnable, which Unity calls on a ScriptableObject when it is created or loaded.</summary>
		internal static void Wake(ScriptableObject so)
		{
			Messages m = Messages.Of(so.GetType());
			Engine.Call(so, m.Awake, null);
			Engine.Call(so, m.OnEnable, null);
		}
	}
}
