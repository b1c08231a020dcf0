// Stand-in for UnityEngine.SceneManagement: a scene is the builder the host registered under its
// name (EngineLoop.RegisterScene). Loading destroys what DontDestroyOnLoad does not keep.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() => new Scene { name = EngineLoop.activeScene };

		// Like Unity, the switch happens at the end of the current frame.
		public static void LoadScene(string sceneName) => EngineLoop.LoadScene(sceneName);

		// Reaches progress 0.9 after a frame and stays there until allowSceneActivation is true;
		// the scene then switches at the end of a frame and isDone becomes true.
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			var op = new AsyncOperation { sceneName = sceneName };
			if (!EngineLoop.HasScene(sceneName)) { EngineLoop.LoadScene(sceneName); return null; }
			EngineLoop.pendingAsync = op;
			return op;
		}
	}
}

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal string sceneName;
		public bool allowSceneActivation { get; set; } = true;
		public float progress { get; private set; }
		public bool isDone { get; private set; }

		internal void Step()
		{
			if (progress < 0.9f) { progress = 0.9f; return; }
			if (!allowSceneActivation) return;
			EngineLoop.pendingAsync = null;
			EngineLoop.LoadScene(sceneName);
			progress = 1f;
			isDone = true;
		}
	}
}
