// Stand-in for Unity's engine (UnityEngine): Object with Unity's null for destroyed objects, Instantiate, Destroy, attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";

		public string name
		{
			get { Component c = this as Component; return (object)c != null && (object)c.go != null ? c.go.name : _name; }
			set { Component c = this as Component; if ((object)c != null && (object)c.go != null) c.go.name = value; else _name = value; }
		}

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b)
		{
			if (!Alive(a)) return !Alive(b);
			return (object)a == (object)b;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { if (Alive(obj)) Engine.destroyQueue.Add(obj); }
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component).gameObject;
			// A child target marks its whole root as kept in this stub, while Unity applies
			// DontDestroyOnLoad only to root objects and logs a warning for a child.
			go.transform.root.gameObject.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type t)
		{
			foreach (GameObject go in Engine.ActiveObjects())
			{
				if (t.IsInstanceOfType(go)) return go;
				Component c = go.GetComponent(t);
				if (c != null) return c;
			}
			return null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> list = new List<T>();
			// Only components are collected here, so FindObjectsOfType<GameObject>() gives an
			// empty array in this stub, while Unity returns the active GameObjects.
			foreach (GameObject go in Engine.ActiveObjects())
				foreach (Component c in go.components) if (c is T) list.Add((T)(Object)c);
			return list.ToArray();
		}

		// Clones like Unity: the whole hierarchy with its components; serialized fields (public or
		// [SerializeField]) are copied, references into the clone point at the clones.
		public static Object Instantiate(Object original)
		{
			if (original is ScriptableObject)
			{
				Object so = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, so, new Dictionary<object, object>(), 0);
				so.name = original.name + "(Clone)";
				return so;
			}
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject root = CloneTree(src, null, map);
			root.name = src.name + "(Clone)";
			if (src.prefab) root.activeSelf = true;
			foreach (KeyValuePair<object, object> p in new List<KeyValuePair<object, object>>(map))
				if (p.Key is Component && !(p.Key is Transform)) CopyFields(p.Key, p.Value, map, 0);
			if (!Engine.building && root.activeInHierarchy) Engine.Activate(root);
			return original is GameObject ? root : (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name);
			go.activeSelf = src.activeSelf;
			map[src] = go; map[src.transform] = go.transform;
			go.transform.parentT = parent;
			if (parent != null) parent.children.Add(go.transform);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = go; go.components.Add(n);
				if (c is Behaviour) ((Behaviour)n).enabledField = ((Behaviour)c).enabledField;
				map[c] = n;
			}
			foreach (Transform ch in src.transform.children) CloneTree(ch.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map, int depth)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
					object v;
					if (CopyValue(f.GetValue(from), f.FieldType, map, depth, out v)) f.SetValue(to, v);
				}
		}

		static bool CopyValue(object v, Type type, Dictionary<object, object> map, int depth, out object result)
		{
			result = v;
			// A null array, List or [Serializable] class field stays null in the clone here, while
			// Unity's serializer gives the clone an empty collection or a new instance.
			if (v == null || type.IsValueType || v is string) return true;
			object m;
			if (v is Object) { if (map.TryGetValue(v, out m)) result = m; return true; }
			if (depth > 7) return false;
			if (v is Events.UnityEventBase) { result = ((Events.UnityEventBase)v).Copy(map); return true; }
			if (v is Array)
			{
				Array a = (Array)v, n = Array.CreateInstance(type.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) { object e; if (CopyValue(a.GetValue(i), type.GetElementType(), map, depth + 1, out e)) n.SetValue(e, i); }
				result = n; return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)Activator.CreateInstance(type);
				foreach (object x in (IList)v) { object e; CopyValue(x, type.GetGenericArguments()[0], map, depth + 1, out e); l.Add(e); }
				result = l; return true;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type))
			{
				result = Activator.CreateInstance(v.GetType(), true);
				CopyFields(v, result, map, depth + 1);
				return true;
			}
			return false;
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
}
