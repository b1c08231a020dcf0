// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: the object a script sits on,
// enabled state, and coroutines (run by EngineLoop).
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		[ThreadStatic] internal static GameObject constructingFor;
		internal GameObject go;

		public Component() { go = constructingFor; }

		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }

		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(string type) => go.GetComponent(type);
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
		public void SendMessage(string methodName, object value = null) => go.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		internal bool enabledRaw = true;
		public bool enabled
		{
			get => enabledRaw;
			set { if (enabledRaw == value) return; enabledRaw = value; if (this is MonoBehaviour) EngineLoop.Refresh(go); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// Lifecycle state kept by EngineLoop.
		internal bool awoken, onEnabled, started, wasActive;

		public Coroutine StartCoroutine(IEnumerator routine) => EngineLoop.StartCoroutine(this, routine, null);

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = EngineLoop.FindMethod(GetType(), methodName, false);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var routine = (IEnumerator)m.Invoke(this, null);
			return EngineLoop.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(string methodName) => EngineLoop.StopCoroutines(c => c.owner == this && c.methodName == methodName);
		public void StopCoroutine(Coroutine routine) => EngineLoop.StopCoroutines(c => c == routine);
		public void StopAllCoroutines() => EngineLoop.StopCoroutines(c => c.owner == this);
	}
}
