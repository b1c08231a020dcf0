// Stand-in for Unity's static services: Time (game time, 1/60 s a frame, never wall-clock),
// Random (Unity's xorshift, seedable), Debug (prints to standard output), Application, Input
// (a headless device: no key happens; the pointer moves only with the host's drags).
using System;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		static double gameTime, realTime;
		public static float timeScale { get; set; } = 1f;
		public static float deltaTime { get; private set; }
		public static float time => (float)gameTime;
		public static float realtimeSinceStartup => (float)realTime;
		public static int frameCount { get; private set; }

		internal static void Advance()
		{
			frameCount++;
			deltaTime = EngineLoop.FrameTime * timeScale;
			realTime += EngineLoop.FrameTime;
			gameTime += deltaTime;
		}
	}

	public static class Random
	{
		static uint x, y, z, w;
		// Seeded with 0.
		static Random()
		{
			y = x * 1812433253u + 1;
			z = y * 1812433253u + 1;
			w = z * 1812433253u + 1;
		}

		static uint Next()
		{
			uint t = x ^ (x << 11);
			x = y; y = z; z = w;
			return w = w ^ (w >> 19) ^ t ^ (t >> 8);
		}

		// In [0, 1], both ends included.
		public static float value => (Next() & 0x7FFFFF) / 8388607f;
		public static float Range(float min, float max) => min + (max - min) * value;
		// max excluded.
		public static int Range(int min, int max) => max > min ? min + (int)(Next() % (uint)(max - min)) : min;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("[warning] " + message);
		public static void LogError(object message) => Console.WriteLine("[error] " + message);
		public static void LogException(Exception e) => Console.WriteLine("[exception] " + e);
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		// The stand-in device is an Android phone running at the loop's 60 frames a second.
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static int targetFrameRate { get; set; } = 60;

		// The data folder: the BADMINTON_DATA setting, by default "data" under the working directory.
		public static string persistentDataPath
		{
			get
			{
				string dir = Path.GetFullPath(Environment.GetEnvironmentVariable("BADMINTON_DATA") is string s && s != "" ? s : "data");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		public static void OpenURL(string url) => Console.WriteLine("[url] " + url);
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		public static bool GetKeyUp(KeyCode key) => false;
		// The pointer: where the last drag (UIEventTrigger.OnDrag) left it.
		public static Vector3 mousePosition { get; internal set; }
	}
}
