// Stand-in for the Unity engine API (UnityEngine), not the real engine: MonoBehaviour, coroutines
// and their yield instructions, and the by-name message lookup the engine loop uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal Messages messages;
		internal bool awoken, started, enableCalled, startQueued, held;
		internal List<Coroutine> routines = new List<Coroutine>();

		public static void print(object message) => Debug.Log(message);
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

		/// <summary>The method is found like a message (any visibility); StopCoroutine(methodName) stops what it started.</summary>
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object[] args = value == null ? new object[0] : new object[] { value };
			MethodInfo m = Messages.Find(GetType(), methodName, args.Length);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			if (!gameObject.activeInHierarchy)
				return Engine.StartCoroutine(this, null, methodName); // logs, as Unity does
			IEnumerator routine = (IEnumerator)Engine.Call(this, m, m.GetParameters().Length == 0 ? null : args);
			return routine == null ? null : Engine.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(string methodName) => routines.FindAll(c => c.methodName == methodName).ForEach(Engine.StopCoroutine);
		public void StopCoroutine(Coroutine routine) => routines.FindAll(c => c == routine).ForEach(Engine.StopCoroutine);
		public void StopCoroutine(IEnumerator routine) => routines.FindAll(c => c.routine == routine).ForEach(Engine.StopCoroutine);

		public void StopAllCoroutines() => Engine.StopAllCoroutines(this);
		public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);

		internal override void EnabledChanged()
		{
			if (enabled)
				Engine.Wake(this);
			else
				Engine.Disable(this);
		}

		internal override Component CloneFor(GameObject owner)
		{
			MonoBehaviour c = (MonoBehaviour)base.CloneFor(owner);
			c.awoken = c.started = c.enableCalled = c.startQueued = c.held = false;
			c.routines = new List<Coroutine>();
			return c;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait { None, Frame, Seconds, EndOfFrame, Async, Routine }

		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done;
		internal Wait wait;
		internal int frame; // resume at this frame or later
		internal double at; // Seconds: resume once the game time reaches this
		internal AsyncOperation op;
		internal List<Coroutine> waiters;

		internal Coroutine() { }
	}

	/// <summary>A scene load: progress 0.9 at once; the switch happens at the start of the first frame that allows it.</summary>
	public class AsyncOperation : YieldInstruction
	{
		internal string sceneName;
		internal bool additive;

		internal AsyncOperation() { }

		public bool isDone { get; private set; }
		public float progress { get; private set; } = 0.9f;
		public bool allowSceneActivation { get; set; } = true;

		internal void Finish()
		{
			isDone = true;
			progress = 1f;
		}
	}

	/// <summary>
	/// The message methods of a class (Awake, Start, ...), found by name with any visibility,
	/// walking the class hierarchy from the most derived type; cached per type.
	/// </summary>
	internal sealed class Messages
	{
		public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy;

		static readonly Dictionary<Type, Messages> byType = new Dictionary<Type, Messages>();
		static readonly Dictionary<(Type, string, int), MethodInfo> byName = new Dictionary<(Type, string, int), MethodInfo>();

		public static Messages Of(Type type)
		{
			Messages m;
			if (!byType.TryGetValue(type, out m))
			{
				m = new Messages();
				m.Awake = Find(type, "Awake", 0);
				m.OnEnable = Find(type, "OnEnable", 0);
				m.Start = Find(type, "Start", 0);
				m.Update = Find(type, "Update", 0);
				m.LateUpdate = Find(type, "LateUpdate", 0);
				m.OnDisable = Find(type, "OnDisable", 0);
				m.OnDestroy = Find(type, "OnDestroy", 0);
				byType[type] = m;
			}
			return m;
		}

		/// <summary>A method so named taking argCount arguments (or none, when one is passed).</summary>
		public static MethodInfo Find(Type type, string name, int argCount)
		{
			MethodInfo found;
			if (!byName.TryGetValue((type, name, argCount), out found))
			{
				found = Search(type, name, argCount) ?? (argCount == 1 ? Search(type, name, 0) : null);
				byName[(type, name, argCount)] = found;
			}
			return found;
		}

		static MethodInfo Search(Type type, string name, int argCount)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(flags))
				{
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == argCount)
						return m;
				}
			}
			return null;
		}
	}
}
