// Stand-in for the Unity engine, not Unity's code: the object model that the game's scripts use
// (Object, GameObject, Component, Behaviour, MonoBehaviour, Transform). See README.md.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool Dead(Object o) { return o is null || o.destroyed; }

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && Dead(this); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)(Object)Engine.Clone((GameObject)(Object)original);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject go = Engine.Clone((GameObject)(Object)original);
			go.transform.position = position;
			go.transform.rotation = rotation;
			return (T)(Object)go;
		}

		public static void Destroy(Object obj) { Engine.Destroy((GameObject)obj); }

		public static T FindObjectOfType<T>() where T : Object { return Engine.Find<T>(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool scene = true;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new RectTransform());
			Engine.roots.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent is null ? scene : transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (value && Engine.loaded)
				Engine.Activate(this, true);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent(Type type)
		{
			Component c = Attach((Component)Activator.CreateInstance(type));
			if (Engine.loaded)
				Engine.Activate(this, false);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default(T);
		}

		public T GetComponentInChildren<T>()
		{
			T found = activeInHierarchy ? GetComponent<T>() : default(T);
			for (int i = 0; found == null && i < transform.childCount; i++)
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			return found;
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				Engine.Call(c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Runs at once up to the first yield, then once a frame as its yields allow.
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Engine.Call(this, methodName)); }
		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return _parent; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string n) { return children.Find(c => c.name == n); }

		public bool IsChildOf(Transform p)
		{
			for (Transform t = this; !(t is null); t = t._parent)
				if (t == p)
					return true;
			return false;
		}

		public Vector3 position
		{
			get { return (_parent is null ? Vector3.zero : _parent.position) + localPosition; }
			set { localPosition = value - (_parent is null ? Vector3.zero : _parent.position); }
		}

		public void SetParent(Transform p) { SetParent(p, true); }

		/// <summary>Leaves its parent's children, or the scene's roots.</summary>
		internal void Detach()
		{
			if (_parent is null)
				Engine.roots.Remove(gameObject);
			else
				_parent.children.Remove(this);
		}

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 world = position;
			Detach();
			_parent = p;
			if (p is null) {
				Engine.roots.Add(gameObject);
				gameObject.scene = true;
			} else {
				p.children.Add(this);
			}
			if (worldPositionStays)
				position = world;
		}
	}

	public class RectTransform : Transform
	{
	}
}
