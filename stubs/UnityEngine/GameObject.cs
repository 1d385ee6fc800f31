// Stand-in for Unity's engine (UnityEngine): GameObject, Component, Behaviour, MonoBehaviour, ScriptableObject.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelfField = true, keep, prefab;
		Transform t;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			t = new Transform(); t.gameObject = this; components.Add(t);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return t; } }
		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return activeSelfField; } internal set { activeSelfField = value; } }
		public bool activeInHierarchy { get { return activeSelfField && (t.parentT == null || t.parentT.gameObject.activeInHierarchy); } }
		public void SetActive(bool value)
		{
			if (value == activeSelfField) return;
			bool was = activeInHierarchy;
			activeSelfField = value;
			if (Engine.building || destroyed) return;
			if (was && !activeInHierarchy) Engine.Deactivate(this);
			else if (!was && activeInHierarchy) Engine.Activate(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (!Engine.building && activeInHierarchy) Engine.Wake(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			List<T> l = new List<T>();
			foreach (Component c in components) if (c is T && !c.destroyed) l.Add((T)(object)c);
			return l.ToArray();
		}
		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> l = new List<T>();
			Collect(this, l, includeInactive);
			return l.ToArray();
		}
		static void Collect<T>(GameObject go, List<T> l, bool inactive)
		{
			if (!inactive && !go.activeInHierarchy) return;
			foreach (Component c in go.components) if (c is T && !c.destroyed) l.Add((T)(object)c);
			foreach (Transform ch in go.t.children.ToArray()) Collect(ch.gameObject, l, inactive);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started, onEnabled;
		public GameObject gameObject { get { return go; } internal set { go = value; } }
		public Transform transform { get { return go.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Behaviour : Component
	{
		internal bool enabledField = true;
		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (value == enabledField) return;
				enabledField = value;
				if (Engine.building || go == null || !awoken || !go.activeInHierarchy) return;
				if (value && !onEnabled) { onEnabled = true; Engine.Send(this, "OnEnable"); }
				else if (!value && onEnabled) { onEnabled = false; Engine.Send(this, "OnDisable"); }
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Starts even on an inactive GameObject and runs up to the first yield, unlike Unity,
		/// which refuses with an error. The next Tick then ends it.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			Engine.coroutines.Add(c);
			c.Resume();
			return c;
		}
	}

	public class ScriptableObject : Object
	{
		/// <summary>
		/// Sends neither Awake nor OnEnable to the new instance in this stub, unlike Unity, which
		/// calls both on creation.
		/// </summary>
		public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	}
}
