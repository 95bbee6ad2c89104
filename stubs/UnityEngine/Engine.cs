// Stand-in for the Unity engine API (UnityEngine), not the real engine: the frame loop (Engine, a
// stand-in-only class the host and tests drive), object lifetimes, scene loading through
// Application, and Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What Unity runs around the scripts: a scene table, frame steps, object lifetimes, coroutines
	/// and invokes. Only the host and the tests call it.
	/// </summary>
	public static class Engine
	{
		/// <summary>Scene name → builder that creates the scene's root objects and components.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static float FrameTime = 1f / 30f;
		/// <summary>Exceptions thrown by script code the engine called: logged, as Unity does, and kept here until Reset.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		const double Eps = 1e-5;
		internal static double now;
		internal static float deltaTime;
		internal static int frame;
		internal static string loadedLevelName = "";
		static bool inStep, endOfFrame, pruneNeeded;
		static int holdWake;

		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<GameObject> assets = new List<GameObject>();
		internal static readonly List<ScriptableObject> scriptables = new List<ScriptableObject>();
		static readonly List<MonoBehaviour> updaters = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> held = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, MethodInfo method, double at)> invokes = new List<(MonoBehaviour, MethodInfo, double)>();
		static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
		static readonly List<(string name, bool additive)> syncLoads = new List<(string, bool)>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly Dictionary<Type, FieldInfo[]> objectFields = new Dictionary<Type, FieldInfo[]>();

		// ---------------------------------------------------------------- frame loop

		/// <summary>One frame: time, async scene switches, Start, Update, invokes, coroutines, LateUpdate, end of frame, destroys, scene loads.</summary>
		public static void Step()
		{
			if (inStep)
				throw new InvalidOperationException("Engine.Step called inside a frame");
			inStep = true;
			try
			{
				frame++;
				deltaTime = FrameTime;
				now += FrameTime;
				foreach (AsyncOperation op in asyncLoads.ToArray())
				{
					if (!op.allowSceneActivation)
						continue;
					asyncLoads.Remove(op);
					LoadNow(op.sceneName, op.additive);
					op.Finish();
				}
				RunStarts();
				RunUpdates(false);
				RunInvokes();
				RunCoroutines(false);
				RunUpdates(true);
				endOfFrame = true;
				RunCoroutines(true);
				FlushDestroys();
				if (syncLoads.Count > 0)
				{
					var loads = syncLoads.ToArray();
					syncLoads.Clear();
					foreach (var load in loads)
						LoadNow(load.name, load.additive);
					FlushDestroys();
				}
				if (pruneNeeded)
				{
					pruneNeeded = false;
					updaters.RemoveAll(mb => mb.destroyed);
					invokes.RemoveAll(call => call.owner.destroyed);
				}
				coroutines.RemoveAll(c => c.done);
			}
			finally
			{
				inStep = endOfFrame = false;
			}
		}

		/// <summary>Steps round(seconds / FrameTime) frames, at least one when seconds &gt; 0.</summary>
		public static void Run(float seconds)
		{
			int n = Math.Max((int)Math.Round(seconds / FrameTime), seconds > 0 ? 1 : 0);
			for (int i = 0; i < n; i++)
				Step();
		}

		/// <summary>Ends everything as an app quit would (every live Object destroyed); keeps the Scenes table.</summary>
		public static void Reset()
		{
			inStep = endOfFrame = false;
			foreach (IList list in new IList[] { pendingDestroy, syncLoads, asyncLoads, invokes })
				list.Clear();
			// Scripts may make objects while theirs are destroyed (a singleton's getter in OnDestroy).
			for (int round = 0; round < 10 && roots.Count + assets.Count + scriptables.Count > 0; round++)
			{
				foreach (GameObject r in roots.ToArray())
					DestroyNow(r);
				foreach (GameObject a in assets.ToArray())
					DestroyNow(a);
				foreach (ScriptableObject so in scriptables.ToArray())
					DestroyNow(so);
			}
			Resources.Clear();
			foreach (IList list in new IList[] { roots, assets, scriptables, updaters, pendingStart, held, coroutines, invokes, pendingDestroy })
				list.Clear();
			holdWake = 0;
			loadedLevelName = "";
			now = deltaTime = frame = 0;
			TouchScreenKeyboard.Opened = null;
			Exceptions.Clear();
		}

		/// <summary>Calls the method (any visibility) on every enabled MonoBehaviour of every active object.</summary>
		public static void SendMessageToAll(string methodName, params object[] args)
		{
			args = args ?? new object[0];
			List<MonoBehaviour> targets = new List<MonoBehaviour>();
			foreach (GameObject r in roots.ToArray())
				Tree(r, true).ForEach(g => targets.AddRange(Behaviours(g).FindAll(mb => mb.enableCalled)));
			foreach (MonoBehaviour mb in targets)
			{
				MethodInfo m = Messages.Find(mb.GetType(), methodName, args.Length);
				if (m != null && mb.enableCalled && !mb.destroyed)
					Call(mb, m, m.GetParameters().Length == 0 ? null : args);
			}
		}

		/// <summary>go and its descendants, depth first; with activeOnly, only the active ones.</summary>
		static List<GameObject> Tree(GameObject go, bool activeOnly, List<GameObject> into = null)
		{
			into = into ?? new List<GameObject>();
			if (activeOnly && (!go.active || go.destroyed || go.destroying))
				return into;
			into.Add(go);
			foreach (Transform child in go.rect.children)
				Tree(child.go, activeOnly, into);
			return into;
		}

		static List<MonoBehaviour> Behaviours(GameObject go) => go.components.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c);

		/// <summary>Like GameObject.Find, but never creates anything: null when missing.</summary>
		public static GameObject FindExisting(string path) => FindPath(path, false)?.go;

		/// <summary>Live root objects (the loaded scenes' and DontDestroyOnLoad ones), in creation order.</summary>
		public static List<GameObject> Roots() => roots.FindAll(r => !r.destroyed);

		/// <summary>"Root/Child/Child".</summary>
		public static string PathOf(GameObject go) => go.rect.parentT == null ? go.name : PathOf(go.rect.parentT.go) + "/" + go.name;

		static void RunStarts()
		{
			for (int round = 0; pendingStart.Count > 0 && round < 1000; round++)
			{
				MonoBehaviour[] batch = pendingStart.ToArray();
				pendingStart.Clear();
				foreach (MonoBehaviour mb in batch)
				{
					mb.startQueued = false;
					if (mb.destroyed || mb.started || !mb.enableCalled)
						continue;
					mb.started = true;
					IEnumerator routine = Call(mb, mb.messages.Start, null) as IEnumerator;
					if (routine != null)
						StartCoroutine(mb, routine, null);
				}
			}
		}

		static void RunUpdates(bool late)
		{
			foreach (MonoBehaviour mb in updaters.ToArray())
			{
				MethodInfo m = late ? mb.messages.LateUpdate : mb.messages.Update;
				if (m != null && mb.started && mb.enableCalled && !mb.destroyed)
					Call(mb, m, null);
			}
		}

		static void RunInvokes()
		{
			if (invokes.Count == 0)
				return;
			var due = invokes.FindAll(call => call.at <= now + Eps);
			invokes.RemoveAll(call => call.at <= now + Eps);
			foreach (var call in due)
			{
				if (!call.owner.destroyed)
					Call(call.owner, call.method, null);
			}
		}

		static void RunCoroutines(bool atEndOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done)
					continue;
				if (c.owner.destroyed)
				{
					StopCoroutine(c);
					continue;
				}
				bool ready = frame >= c.frame;
				switch (c.wait)
				{
					case Coroutine.Wait.Frame: ready &= !atEndOfFrame; break;
					case Coroutine.Wait.Seconds: ready &= !atEndOfFrame && now + Eps >= c.at; break;
					case Coroutine.Wait.Async: ready &= !atEndOfFrame && c.op.isDone; break;
					case Coroutine.Wait.EndOfFrame: ready &= atEndOfFrame; break;
					default: ready = false; break;
				}
				if (ready)
					Advance(c);
			}
		}

		static void FlushDestroys()
		{
			for (int i = 0; i < pendingDestroy.Count; i++)
				DestroyNow(pendingDestroy[i]);
			pendingDestroy.Clear();
		}

		// ---------------------------------------------------------------- calling scripts

		/// <summary>Calls a script method; what it throws is logged and kept in Exceptions, and the frame goes on, as in Unity.</summary>
		internal static object Call(object target, MethodInfo m, object[] args)
		{
			if (m == null)
				return null;
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				Report(e);
			}
			return null;
		}

		static void Report(Exception e)
		{
			Exceptions.Add(e);
			Debug.LogException(e);
		}

		internal static void SendMessage(GameObject go, string methodName, object[] args)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				MethodInfo m = c is MonoBehaviour && !c.destroyed ? Messages.Find(c.GetType(), methodName, args.Length) : null;
				if (m == null)
					continue;
				received = true;
				Call(c, m, m.GetParameters().Length == 0 ? null : args);
			}
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// ---------------------------------------------------------------- behaviour life

		internal static void RegisterBehaviour(MonoBehaviour mb, bool wake)
		{
			mb.messages = Messages.Of(mb.GetType());
			if (mb.messages.Update != null || mb.messages.LateUpdate != null)
				updaters.Add(mb);
			else if (mb.messages.Start == null)
				mb.started = true;
			if (holdWake > 0)
			{
				mb.held = true;
				held.Add(mb);
			}
			else if (wake)
				Wake(mb);
		}

		/// <summary>Awake (once) and OnEnable, for a behaviour that is now active in the hierarchy (and enabled).</summary>
		internal static void Wake(MonoBehaviour mb)
		{
			if (mb.destroyed || mb.held || mb.go == null || !mb.go.activeInHierarchy)
				return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, mb.messages.Awake, null);
				if (mb.destroyed || !mb.go.activeInHierarchy)
					return;
			}
			if (mb.enabled && !mb.enableCalled)
			{
				mb.enableCalled = true;
				if (!mb.started && !mb.startQueued)
				{
					mb.startQueued = true;
					pendingStart.Add(mb);
				}
				Call(mb, mb.messages.OnEnable, null);
			}
		}

		internal static void Disable(MonoBehaviour mb)
		{
			if (!mb.enableCalled)
				return;
			mb.enableCalled = false;
			Call(mb, mb.messages.OnDisable, null);
		}

		/// <summary>go has just become active in the hierarchy: its behaviours and its active children's wake.</summary>
		internal static void Activate(GameObject go)
		{
			Behaviours(go).ForEach(Wake);
			foreach (Transform child in go.rect.children.ToArray())
			{
				if (child.go.active && go.activeInHierarchy)
					Activate(child.go);
			}
		}

		/// <summary>go has just stopped being active in the hierarchy: OnDisable, and coroutines end.</summary>
		internal static void Deactivate(GameObject go)
		{
			foreach (MonoBehaviour mb in Behaviours(go))
			{
				StopAllCoroutines(mb);
				Disable(mb);
			}
			foreach (Transform child in go.rect.children.ToArray())
			{
				if (child.go.active)
					Deactivate(child.go);
			}
		}

		// ---------------------------------------------------------------- coroutines and invokes

		/// <summary>Runs the routine at once up to its first yield.</summary>
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (owner.destroyed || owner.go == null || !owner.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.go?.name + "' is inactive!");
				return null;
			}
			if (routine == null)
				return null;
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			owner.routines.Add(c);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			c.wait = Coroutine.Wait.None;
			bool more = false;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Report(e);
			}
			if (c.done)
				return;
			if (!more)
			{
				Finish(c);
				return;
			}
			object y = c.routine.Current;
			c.frame = frame + 1;
			if (y is WaitForSeconds)
			{
				c.wait = Coroutine.Wait.Seconds;
				c.at = now + ((WaitForSeconds)y).seconds;
			}
			else if (y is WaitForEndOfFrame)
			{
				c.wait = Coroutine.Wait.EndOfFrame;
				if (inStep && !endOfFrame)
					c.frame = frame;
			}
			else if (y is AsyncOperation)
			{
				c.wait = Coroutine.Wait.Async;
				c.op = (AsyncOperation)y;
			}
			else if (y is Coroutine || y is IEnumerator)
			{
				Coroutine child = y as Coroutine ?? StartCoroutine(c.owner, (IEnumerator)y, null);
				c.wait = child == null || child.done ? Coroutine.Wait.Frame : Coroutine.Wait.Routine;
				if (c.wait == Coroutine.Wait.Routine)
					(child.waiters = child.waiters ?? new List<Coroutine>()).Add(c);
			}
			else
				c.wait = Coroutine.Wait.Frame;
		}

		/// <summary>A coroutine waiting on this one resumes now (within a frame) or next frame.</summary>
		static void Finish(Coroutine c)
		{
			c.done = true;
			c.owner.routines.Remove(c);
			foreach (Coroutine w in c.waiters ?? new List<Coroutine>())
			{
				if (w.done || w.wait != Coroutine.Wait.Routine)
					continue;
				if (inStep)
					Advance(w);
				else
				{
					w.wait = Coroutine.Wait.Frame;
					w.frame = frame + 1;
				}
			}
		}

		internal static void StopCoroutine(Coroutine c)
		{
			c.done = true;
			c.owner.routines.Remove(c);
		}

		internal static void StopAllCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine c in mb.routines)
				c.done = true;
			mb.routines.Clear();
		}

		internal static void Invoke(MonoBehaviour owner, string methodName, float delay)
		{
			MethodInfo m = Messages.Find(owner.GetType(), methodName, 0);
			if (m == null)
				Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + methodName + " couldn't be called.");
			else
				invokes.Add((owner, m, now + delay));
		}

		// ---------------------------------------------------------------- scenes

		internal static void RequestLoad(string name, bool additive)
		{
			if (inStep)
				syncLoads.Add((name, additive));
			else
				LoadNow(name, additive);
		}

		internal static AsyncOperation RequestLoadAsync(string name, bool additive)
		{
			AsyncOperation op = new AsyncOperation { sceneName = name, additive = additive };
			asyncLoads.Add(op);
			return op;
		}

		/// <summary>
		/// A non-additive load first destroys every object but DontDestroyOnLoad ones. As in a
		/// loaded scene, all the builder's objects exist before any of their Awake runs.
		/// </summary>
		static void LoadNow(string name, bool additive)
		{
			Action builder;
			if (name == null || !Scenes.TryGetValue(name, out builder))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			if (!additive)
			{
				foreach (GameObject r in roots.ToArray())
				{
					if (!r.keepOnLoad)
						DestroyNow(r);
				}
				loadedLevelName = name;
			}
			int mark = held.Count;
			holdWake++;
			try
			{
				builder();
			}
			finally
			{
				holdWake--;
				List<MonoBehaviour> release = held.GetRange(mark, held.Count - mark);
				held.RemoveRange(mark, release.Count);
				release.ForEach(mb => mb.held = false);
				release.ForEach(Wake);
			}
		}

		// ---------------------------------------------------------------- objects

		internal static void AddRoot(GameObject go) => (go.isAsset ? assets : roots).Add(go);

		/// <summary>What GetComponent may add: a concrete component that is not one of the base classes.</summary>
		internal static bool CanAutoAdd(Type t) => typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters
			&& t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && !typeof(Transform).IsAssignableFrom(t)
			&& t != typeof(UnityEngine.EventSystems.UIBehaviour) && t != typeof(UnityEngine.UI.Selectable);

		internal static GameObject CreateAsset(string name) => new GameObject(name, null, true);

		/// <summary>At the end of the frame within a step; at once outside one.</summary>
		internal static void Destroy(Object obj)
		{
			if ((object)obj == null || obj.destroyed)
				return;
			if (!inStep)
				DestroyNow(obj);
			else if (!obj.destroyQueued)
			{
				obj.destroyQueued = true;
				pendingDestroy.Add(obj);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.destroyed)
				return;
			if (obj is GameObject)
				DestroyGameObject((GameObject)obj);
			else if (obj is Component)
				DestroyComponent((Component)obj);
			else
			{
				ScriptableObject so = obj as ScriptableObject;
				if (so != null)
				{
					scriptables.Remove(so);
					Call(so, Messages.Of(so.GetType()).OnDisable, null);
					Call(so, Messages.Of(so.GetType()).OnDestroy, null);
				}
				obj.destroyed = true;
			}
		}

		static void DestroyComponent(Component c)
		{
			if (c is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
				return;
			}
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				StopAllCoroutines(mb);
				Disable(mb);
				if (mb.awoken)
					Call(mb, mb.messages.OnDestroy, null);
			}
			c.go.components.Remove(c);
			c.destroyed = pruneNeeded = true;
		}

		/// <summary>OnDisable for the whole hierarchy, then OnDestroy (for awoken behaviours), then everything is gone.</summary>
		static void DestroyGameObject(GameObject go)
		{
			if (go.destroying)
				return;
			List<GameObject> tree = Tree(go, false);
			tree.ForEach(g => g.destroying = true);
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			tree.ForEach(g => behaviours.AddRange(Behaviours(g)));
			foreach (MonoBehaviour mb in behaviours)
			{
				StopAllCoroutines(mb);
				Disable(mb);
			}
			foreach (MonoBehaviour mb in behaviours)
			{
				if (mb.awoken && !mb.destroyed)
					Call(mb, mb.messages.OnDestroy, null);
			}
			if (go.rect.parentT != null)
				go.rect.parentT.children.Remove(go.rect);
			else if (!roots.Remove(go))
				assets.Remove(go);
			foreach (GameObject g in Tree(go, false))
			{
				g.destroyed = true;
				foreach (Component c in g.components)
				{
					c.destroyed = true;
					if (c is MonoBehaviour)
						StopAllCoroutines((MonoBehaviour)c);
				}
			}
			pruneNeeded = true;
		}

		internal static Object Instantiate(Object original)
		{
			if ((object)original == null || original.destroyed)
				throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject)
				return CloneTree((GameObject)original);
			Component comp = original as Component;
			if (comp != null)
				return CloneTree(comp.go).components[comp.go.components.IndexOf(comp)];
			Object copy = original.CloneRaw();
			copy.name = original.name + "(Clone)";
			if (copy is ScriptableObject)
				scriptables.Add((ScriptableObject)copy);
			return copy;
		}

		/// <summary>A deep copy: a new root of the current scene whose behaviours wake like newly added ones.</summary>
		static GameObject CloneTree(GameObject src)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			GameObject copy = CopyNode(src, null, map, behaviours);
			copy.name = src.name + "(Clone)";
			foreach (Object o in map.Values)
			{
				if (o is Component && !(o is Transform))
					Remap((Component)o, map);
			}
			foreach (MonoBehaviour mb in behaviours)
				RegisterBehaviour(mb, false);
			if (copy.activeInHierarchy)
				Activate(copy);
			return copy;
		}

		static GameObject CopyNode(GameObject src, Transform parent, Dictionary<Object, Object> map, List<MonoBehaviour> behaviours)
		{
			GameObject g = new GameObject(src.name, parent, false);
			g.active = src.active;
			g.rect.localPosition = src.rect.localPosition;
			g.rect.sizeDelta = src.rect.sizeDelta;
			map[src] = g;
			map[src.rect] = g.rect;
			for (int i = 1; i < src.components.Count; i++)
			{
				Component c = src.components[i].CloneFor(g);
				g.components.Add(c);
				map[src.components[i]] = c;
				if (c is MonoBehaviour)
					behaviours.Add((MonoBehaviour)c);
			}
			foreach (Transform child in src.rect.children.ToArray())
				CopyNode(child.go, g.rect, map, behaviours);
			return g;
		}

		/// <summary>Object fields of the copy that point into the copied hierarchy now point at the copies.</summary>
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			FieldInfo[] fields;
			if (!objectFields.TryGetValue(c.GetType(), out fields))
			{
				List<FieldInfo> found = new List<FieldInfo>();
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					found.AddRange(Array.FindAll(t.GetFields(flags), f => !f.IsInitOnly && typeof(Object).IsAssignableFrom(f.FieldType)));
				objectFields[c.GetType()] = fields = found.ToArray();
			}
			foreach (FieldInfo f in fields)
			{
				Object v = f.GetValue(c) as Object, mapped;
				if ((object)v != null && map.TryGetValue(v, out mapped))
					f.SetValue(c, mapped);
			}
		}

		internal static Object FindObjectOfType(Type type)
		{
			if (typeof(ScriptableObject).IsAssignableFrom(type))
				return scriptables.Find(so => type.IsInstanceOfType(so) && !so.destroyed);
			foreach (GameObject r in roots)
			{
				foreach (GameObject g in Tree(r, true))
				{
					Object found = type.IsInstanceOfType(g) ? g : g.components.Find(type.IsInstanceOfType);
					if ((object)found != null)
						return found;
				}
			}
			return null;
		}

		// ---------------------------------------------------------------- hierarchy

		internal static void Reparent(Transform t, Transform parent, bool worldPositionStays)
		{
			if (t.parentT == parent)
				return;
			for (Transform p = parent; p != null; p = p.parentT)
			{
				if (p == t)
					throw new InvalidOperationException("Cannot make a transform a child of itself");
			}
			GameObject go = t.go;
			bool was = go.activeInHierarchy;
			Vector3 world = t.position;
			if (t.parentT != null)
				t.parentT.children.Remove(t);
			else if (!roots.Remove(go))
				assets.Remove(go);
			go.isAsset = go.keepOnLoad = false;
			t.parentT = parent;
			if (parent != null)
				parent.children.Add(t);
			else
				roots.Add(go);
			if (worldPositionStays)
				t.position = world;
			bool isNow = go.activeInHierarchy;
			if (was && !isNow)
				Deactivate(go);
			else if (!was && isNow)
				Activate(go);
		}

		/// <summary>Walks a path of child names (empty segments ignored); missing nodes are created (active) when create is set.</summary>
		internal static Transform WalkPath(Transform from, string path, bool create) => path == null ? null : Walk(from, path.Split('/'), 0, create);

		static Transform Walk(Transform cur, string[] parts, int start, bool create)
		{
			for (int i = start; i < parts.Length && cur != null; i++)
			{
				if (parts[i].Length == 0)
					continue;
				Transform next = cur.children.Find(child => child.go.name == parts[i]);
				if (next == null && create)
					next = new GameObject(parts[i], cur, false).rect;
				cur = next;
			}
			return cur;
		}

		/// <summary>
		/// GameObject.Find: the first segment is a root of the loaded scenes (or a
		/// DontDestroyOnLoad one), the rest is walked by child names. Missing nodes are created
		/// when create is set; inactive objects are found too.
		/// </summary>
		internal static Transform FindPath(string path, bool create)
		{
			string[] parts = (path ?? "").Split('/');
			int first = Array.FindIndex(parts, p => p.Length > 0);
			if (first < 0)
				return null;
			GameObject root = roots.Find(r => r.name == parts[first] && !r.destroying);
			if (root == null && create)
				root = new GameObject(parts[first]);
			return root == null ? null : Walk(root.rect, parts, first + 1, create);
		}
	}

	public static class Application
	{
		static string dataPath, createdPath;

		public static string loadedLevelName => Engine.loadedLevelName;
		public static void LoadLevel(string name) => Engine.RequestLoad(name, false);
		public static void LoadLevelAdditive(string name) => Engine.RequestLoad(name, true);
		public static AsyncOperation LoadLevelAsync(string name) => Engine.RequestLoadAsync(name, false);
		public static AsyncOperation LoadLevelAdditiveAsync(string name) => Engine.RequestLoadAsync(name, true);
		public static string version { get; set; } = "1.0.0";

		/// <summary>A folder under the user's home unless set (the host and tests set it); created on demand.</summary>
		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null)
				{
					string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
					dataPath = Path.Combine(string.IsNullOrEmpty(home) ? Path.GetTempPath() : home, ".unity-standin", "persistentData");
				}
				if (createdPath != dataPath)
				{
					Directory.CreateDirectory(dataPath);
					createdPath = dataPath;
				}
				return dataPath;
			}
			set => dataPath = value;
		}

		/// <summary>Writes a blank file at persistentDataPath/filename.</summary>
		public static void CaptureScreenshot(string filename) => File.WriteAllBytes(Path.Combine(persistentDataPath, filename), new byte[0]);
		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
	}

	public static class Time
	{
		public static float deltaTime => Engine.deltaTime;
		public static float time => (float)Engine.now;
		public static int frameCount => Engine.frame;
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Placeholder so the scripts' using directive compiles; the game loads scenes through Application.</summary>
	public struct Scene { }
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>Placeholder so the scripts' using directive compiles.</summary>
	public interface ISocialPlatform { }
}
