// Stand-in for the Unity engine API (UnityEngine), not the real engine: Object, GameObject,
// Component, Behaviour, Transform and RectTransform. Scenes are not written, so paths that the
// scripts look up are created on demand (see Transform.Find and GameObject.Find).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		int id = ++lastId;
		string objectName = "";
		internal bool destroyed, destroyQueued;

		public virtual string name { get => objectName; set => objectName = value; }
		public int GetInstanceID() => id;
		public override int GetHashCode() => id;
		public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

		internal Object CloneRaw()
		{
			Object copy = (Object)MemberwiseClone();
			copy.id = ++lastId;
			copy.destroyed = copy.destroyQueued = false;
			return copy;
		}

		/// <summary>A destroyed object equals null, as in Unity.</summary>
		public override bool Equals(object other)
		{
			if (other == null)
				return destroyed;
			Object o = other as Object;
			return (object)o != null && this == o;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null, bNull = (object)b == null;
			if (aNull || bNull)
				return aNull && bNull || (aNull ? b.destroyed : a.destroyed);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

		public static Object Instantiate(Object original) => Engine.Instantiate(original);
		public static void Destroy(Object obj) => Engine.Destroy(obj);
		public static T FindObjectOfType<T>() where T : Object => (T)Engine.FindObjectOfType(typeof(T));

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go != null)
				go.transform.root.gameObject.keepOnLoad = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>(2);
		/// <summary>
		/// Every object gets a RectTransform, so transform is a RectTransform even where Unity
		/// would give a plain Transform.
		/// </summary>
		internal readonly RectTransform rect = new RectTransform();
		internal bool active = true;
		internal bool isAsset; // on a root: a Resources prefab, part of no scene
		internal bool keepOnLoad; // on a root: DontDestroyOnLoad
		internal bool destroying;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, null, false) { }

		internal GameObject(string name, Transform parent, bool asset)
		{
			this.name = name;
			rect.go = this;
			components.Add(rect);
			isAsset = asset;
			rect.parentT = parent;
			if (parent != null)
				parent.children.Add(rect);
			else
				Engine.AddRoot(this);
		}

		public Transform transform => rect;
		public GameObject gameObject => this;
		public bool activeSelf => active;

		public bool activeInHierarchy
		{
			get
			{
				for (GameObject g = this; ; g = g.rect.parentT.go)
				{
					if (!g.active || g.destroyed)
						return false;
					if (g.rect.parentT == null)
						return !g.isAsset;
				}
			}
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			bool now = activeInHierarchy;
			if (was && !now)
				Engine.Deactivate(this);
			else if (!was && now)
				Engine.Activate(this);
		}

		/// <summary>The first component assignable to T; where there is none, a concrete component T is added (scenes are not written).</summary>
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

		public Component GetComponent(Type type)
		{
			Component found = components.Find(type.IsInstanceOfType);
			return found == null && Engine.CanAutoAdd(type) ? AddComponent(type) : found;
		}

		/// <summary>Only the existing components assignable to T; never adds one.</summary>
		public T[] GetComponents<T>() => components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type))
				return rect;
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour)
				Engine.RegisterBehaviour((MonoBehaviour)c, true);
			return c;
		}

		public void SendMessage(string methodName) => Engine.SendMessage(this, methodName, new object[0]);
		public void SendMessage(string methodName, object value) => Engine.SendMessage(this, methodName, new object[] { value });

		/// <summary>"Root/Child/...": the first segment is a root; missing nodes are created.</summary>
		public static GameObject Find(string name) => Engine.FindPath(name, true)?.go;
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject => go;
		public Transform transform => go?.rect;
		public override string name { get => go == null ? base.name : go.name; set { if (go == null) base.name = value; else go.name = value; } }
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(Type type) => go.GetComponent(type);
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);

		internal virtual Component CloneFor(GameObject owner)
		{
			Component c = (Component)CloneRaw();
			c.go = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				EnabledChanged();
			}
		}

		public bool isActiveAndEnabled => isEnabled && go != null && go.activeInHierarchy;
		internal virtual void EnabledChanged() { }
	}

	/// <summary>No rotation or scale: the world position is the sum of the local ones up the chain.</summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos;

		internal Transform() { }

		public Vector3 localPosition { get => localPos; set => localPos = value; }
		public Vector3 position { get => parentT == null ? localPos : parentT.position + localPos; set => localPos = parentT == null ? value : value - parentT.position; }
		public Transform parent { get => parentT; set => SetParent(value, true); }
		public Transform root => parentT == null ? this : parentT.root;
		public int childCount => children.Count;

		public Transform GetChild(int index)
		{
			if (index < 0 || index >= children.Count)
				throw new UnityException("Transform child out of bounds");
			return children[index];
		}

		public void SetParent(Transform parent) => Engine.Reparent(this, parent, true);
		public void SetParent(Transform parent, bool worldPositionStays) => Engine.Reparent(this, parent, worldPositionStays);
		/// <summary>The descendant at the path of child names; missing nodes are created (the scene the scripts expect).</summary>
		public Transform Find(string name) => Engine.WalkPath(this, name, true);
		public Transform FindChild(string name) => Engine.WalkPath(this, name, true);
		public void Translate(Vector3 translation) => localPos += translation;
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
		internal override Component CloneFor(GameObject owner) => throw new InvalidOperationException("a Transform is copied with its GameObject");
	}

	public sealed class RectTransform : Transform
	{
		internal RectTransform() { }
		public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}
}
