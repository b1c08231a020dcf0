// Stand-in for UnityEngine.GameObject: components, active state, Find, SendMessage, and the
// filling of a new component's empty reference fields with blank child objects, as a scene would
// hand a script its references.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		// How deep AddComponent goes on filling fields with blank children.
		const int FillDepth = 2;

		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfRaw = true;
		internal bool keep, asset;
		internal int fillLevel;
		readonly Transform _transform;

		public string tag { get; set; } = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			_transform = (Transform)AddComponentRaw(typeof(Transform));
			EngineLoop.Register(this);
		}

		public Transform transform => _transform;
		public GameObject gameObject => this;
		public bool activeSelf => activeSelfRaw;
		public bool activeInHierarchy => activeSelfRaw && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }
		internal bool IsAsset => _transform.root.gameObject.asset;

		public void SetActive(bool value)
		{
			if (activeSelfRaw == value) return;
			activeSelfRaw = value;
			EngineLoop.Refresh(this);
		}

		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject go in EngineLoop.LiveObjects())
			{
				if (go.name != path[0] || !go.activeInHierarchy) continue;
				Transform t = path.Length == 1 ? go.transform : go.transform.Find(string.Join("/", path.Skip(1)));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			Component c = AddComponentRaw(type);
			foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			if (fillLevel < FillDepth && type.Assembly != typeof(GameObject).Assembly) FillFields(c);
			EngineLoop.Refresh(this);
			return c;
		}

		internal Component AddComponentRaw(Type type)
		{
			Component.constructingFor = this;
			try
			{
				var c = (Component)Activator.CreateInstance(type, true);
				c.go = this;
				components.Add(c);
				return c;
			}
			finally { Component.constructingFor = null; }
		}

		void FillFields(Component c)
		{
			for (Type t = c.GetType(); t != null && t.Assembly != typeof(GameObject).Assembly; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					if (!Serialized(f) || f.GetValue(c) != null || ft.IsAbstract) continue;
					if (ft != typeof(GameObject) && !typeof(Component).IsAssignableFrom(ft)) continue;
					// The child is one fill level deeper. A component added at level 0 fills at
					// level 1 and its child's component fills at level 2, but nothing is filled
					// from level 2 on.
					var child = new GameObject(f.Name) { fillLevel = fillLevel + 1 };
					child.transform.SetParent(transform, false);
					if (ft == typeof(GameObject)) f.SetValue(c, child);
					else if (ft == typeof(Transform)) f.SetValue(c, child.transform);
					else f.SetValue(c, child.AddComponent(ft));
				}
			}
		}

		public T GetComponent<T>() { foreach (Component c in components) if (c is T t) return t; return default; }
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			Collect(transform, includeInactive, found);
			return found.ToArray();
		}
		static void Collect<T>(Transform t, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy) return;
			found.AddRange(t.gameObject.components.OfType<T>());
			foreach (Transform child in t.children) Collect(child, includeInactive, found);
		}

		// Calls the named method (any visibility, no argument or one) on every MonoBehaviour of
		// the object.
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo m = EngineLoop.FindMethod(mb.GetType(), methodName, value != null);
				if (m == null) continue;
				received = true;
				EngineLoop.Invoke(mb, m, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}
}
