// Stand-in for the Unity player's loop: the objects alive, the lifecycle messages (Awake, OnEnable,
// Start, Update, LateUpdate, OnDisable, OnDestroy) in Unity's order, coroutines, delayed
// destruction and scene switching. The host drives it: RegisterScene, RunFrames.
// One frame is 1/60 s of game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal const float FrameTime = 1f / 60f;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static int deferred;
		static bool inFrame, loading;
		internal static string activeScene = "";
		internal static string pendingScene;
		internal static AsyncOperation pendingAsync;

		public static void RegisterScene(string name, Action build) => scenes[name] = build;

		public static void RunFrames(int n) { for (int i = 0; i < n; i++) Frame(); }

		static void Frame()
		{
			inFrame = true;
			Time.Advance();
			foreach (MonoBehaviour mb in Behaviours()) if (mb.onEnabled && !mb.started) { mb.started = true; Call(mb, "Start"); }
			foreach (MonoBehaviour mb in Behaviours()) if (mb.onEnabled && mb.started) Call(mb, "Update");
			RunCoroutines();
			MovementEffects.Timing.Tick();
			foreach (MonoBehaviour mb in Behaviours()) if (mb.onEnabled && mb.started) Call(mb, "LateUpdate");
			foreach (Object o in doomed.ToList()) { doomed.Remove(o); DestroyNow(o); }
			inFrame = false;
			if (pendingAsync != null) pendingAsync.Step();
			else if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadScene(s); }
		}

		// Prefabs: marks a tree the host built as an asset, out of the scene; only its clones
		// (Instantiate) live. Returns the same object.
		public static GameObject Prefab(GameObject root)
		{
			root.asset = true;
			return root;
		}

		internal static void Register(GameObject go) => objects.Add(go);
		internal static IEnumerable<GameObject> LiveObjects() => objects.Where(o => !o.destroyed && !o.IsAsset).ToList();
		static List<MonoBehaviour> Behaviours() => LiveObjects().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		// While deferred (scene build, Instantiate), no Awake/OnEnable runs; all run at the end.
		internal static IDisposable Defer() { deferred++; return new Undefer(); }
		sealed class Undefer : IDisposable
		{
			public void Dispose() { if (--deferred == 0) foreach (GameObject go in LiveObjects()) if (go.transform.parent == null) Refresh(go); }
		}

		// Brings the behaviours of go and its children in line with their active/enabled state.
		internal static void Refresh(GameObject go)
		{
			if (deferred > 0 || go.destroyed || go.IsAsset) return;
			bool active = go.activeInHierarchy;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (mb.destroyed) continue;
				if (active && !mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
				if (mb.destroyed || go.destroyed) return;
				bool live = go.activeInHierarchy && mb.enabledRaw;
				if (live && !mb.onEnabled) { mb.onEnabled = true; Call(mb, "OnEnable"); }
				else if (!live && mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
				if (mb.wasActive && !go.activeInHierarchy) StopCoroutines(c => c.owner == mb);
				mb.wasActive = go.activeInHierarchy;
			}
			foreach (Transform child in go.transform.children.ToList()) Refresh(child.gameObject);
		}

		// Done at the end of the frame (the next one when called between frames).
		internal static void QueueDestroy(Object obj) => doomed.Add(obj);

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
			if (obj is Component c)
			{
				Kill(new List<Component> { c });
				c.go.components.Remove(c);
				return;
			}
			if (obj is not GameObject go) { obj.destroyed = true; return; }
			var tree = new List<GameObject>();
			void Walk(GameObject g) { tree.Add(g); foreach (Transform ch in g.transform.children) Walk(ch.gameObject); }
			Walk(go);
			Kill(tree.SelectMany(g => g.components).ToList());
			go.transform.SetParent(null, false);
			foreach (GameObject g in tree) { g.destroyed = true; objects.Remove(g); }
		}

		static void Kill(List<Component> list)
		{
			foreach (MonoBehaviour mb in list.OfType<MonoBehaviour>())
			{
				StopCoroutines(co => co.owner == mb);
				if (mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
			}
			foreach (MonoBehaviour mb in list.OfType<MonoBehaviour>()) if (mb.awoken) Call(mb, "OnDestroy");
			foreach (Component c in list) c.destroyed = true;
		}

		internal static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out Action build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			if (inFrame || loading) { pendingScene = name; return; }
			foreach (GameObject go in LiveObjects()) if (go.transform.parent == null && !go.keep) DestroyNow(go);
			activeScene = name;
			loading = true;
			try { using (Defer()) build(); }
			finally { loading = false; }
		}

		internal static bool HasScene(string name) => scenes.ContainsKey(name);

		// Any visibility, walking up the base types; with an argument, a one-parameter method is
		// preferred.
		internal static MethodInfo FindMethod(Type type, string name, bool withArg)
		{
			if (methods.TryGetValue((type, name, withArg), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				var all = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition).ToList();
				found = all.FirstOrDefault(m => m.GetParameters().Length == (withArg ? 1 : 0)) ?? all.FirstOrDefault();
			}
			return methods[(type, name, withArg)] = found;
		}

		static void Call(MonoBehaviour mb, string message)
		{
			MethodInfo m = FindMethod(mb.GetType(), message, false);
			if (m != null && m.GetParameters().Length == 0) Invoke(mb, m, null);
		}

		// Like Unity, an exception in a script is logged and the loop goes on.
		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, methodName = methodName };
			co.stack.Push(routine);
			coroutines.Add(co);
			co.Step();
			return co;
		}

		internal static void StopCoroutines(Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.Where(which).ToList()) { c.done = true; coroutines.Remove(c); }
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToList())
				if (!c.done && c.ready()) c.Step();
			coroutines.RemoveAll(c => c.done);
		}
	}
}
