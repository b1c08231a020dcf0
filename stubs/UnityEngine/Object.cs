// Stand-in for UnityEngine.Object: names, Unity's "fake null" for destroyed objects, Destroy,
// DontDestroyOnLoad, Instantiate (deep clone of an object tree with inner references remapped)
// and FindObjectsOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
#pragma warning disable SYSLIB0050 // Unity-style serialization checks: [Serializable], [NonSerialized]

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";

		public virtual string name { get => _name; set => _name = value ?? ""; }

		public static implicit operator bool(Object o) => !IsNull(o);
		static bool IsNull(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && IsNull(this);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().Name + ")";

		public static void Destroy(Object obj) { if (obj is not null) EngineLoop.QueueDestroy(obj); }
		public static void DestroyImmediate(Object obj) { if (obj is not null) EngineLoop.DestroyNow(obj); }

		// Keeps the root of the object's tree through scene loads.
		public static void DontDestroyOnLoad(Object target)
		{
			// Unity keeps only a root object, or a component on one, and only warns for a child.
			// This stub marks the root of whatever tree the target sits in, so passing a child
			// keeps its whole tree.
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (GameObject go in EngineLoop.LiveObjects())
			{
				if (!go.activeInHierarchy) continue;
				// Only components are searched, so FindObjectsOfType<GameObject>() gives an empty
				// array here, while Unity returns the active GameObjects.
				foreach (Component c in go.components) if (c is T t && !c.destroyed) found.Add(t);
			}
			return found.ToArray();
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root;
			using (EngineLoop.Defer())
			{
				root = CloneTree(src, map);
				root.name = src.name + "(Clone)";
				foreach (var pair in map.ToList())
					if (pair.Key is Component from && from is not Transform) CopyFields(from, (Component)pair.Value, map);
			}
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, activeSelfRaw = src.activeSelf };
			map[src] = go;
			Transform st = src.transform, t = go.transform;
			map[st] = t;
			// Local values are copied onto a root that has no parent, so an original under a
			// parent gives a clone at its local position taken as a world one. Unity gives the
			// clone the original's world position.
			t.localPosition = st.localPosition; t.localScale = st.localScale; t.localRotation = st.localRotation;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				map[c] = go.AddComponentRaw(c.GetType());
			}
			foreach (Transform child in st.children)
				CloneTree(child.gameObject, map).transform.SetParent(t, false);
			return go;
		}

		// Copies what Unity would serialize: public and [SerializeField] fields of the game's
		// components, every field of the stand-ins' own components.
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).enabledRaw = b.enabledRaw;
			bool stub = from.GetType().Assembly == typeof(Object).Assembly;
			for (Type type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!stub && !Serialized(f)) continue;
					object v = f.GetValue(from);
					if (CopyValue(v, map, out object copy)) f.SetValue(to, copy);
				}
			}
		}

		internal static bool Serialized(FieldInfo f) =>
			!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));

		// False when the value is not serialized by Unity (the clone keeps its own initial value).
		static bool CopyValue(object v, Dictionary<object, object> map, out object copy)
		{
			copy = v;
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return true;
			if (v is Object o) { if (map.TryGetValue(o, out object m)) copy = m; return true; }
			Type t = v.GetType();
			if (t.IsValueType) return true;
			if (v is Array a)
			{
				var arr = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) { CopyValue(a.GetValue(i), map, out object e); arr.SetValue(e, i); }
				copy = arr;
				return true;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)v) { CopyValue(item, map, out object e); list.Add(e); }
				copy = list;
				return true;
			}
			if (!t.IsSerializable || t.Assembly == typeof(object).Assembly || v is Delegate) return false;
			object c = Activator.CreateInstance(t, true);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsNotSerialized && CopyValue(f.GetValue(v), map, out object fv)) f.SetValue(c, fv);
			copy = c;
			return true;
		}
	}
}
