// The start: plays the Unity player's part. Registers the scene builders, loads the preloader scene,
// runs frames and reads the typed commands (README.md) from standard input, one a line.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main()
	{
		Run(Console.In, Console.Out);
	}

	public static void Run(TextReader input, TextWriter output)
	{
		Scenes.Register();
		SceneManager.LoadScene(Scenes.PRELOADER);
		string line;
		while ((line = input.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			switch (words[0])
			{
				case "frames": EngineLoop.RunFrames(int.Parse(words[1])); break;
				case "send": Send(output, words[1], words[2], words.Length > 3 ? words[3] : null); break;
				case "show": Show(output); break;
				default: output.WriteLine("unknown command: " + words[0]); break;
			}
		}
	}

	// What a tap does: METHOD is called on the components of the active object named OBJECT,
	// with ARG converted to the method's parameter type.
	static void Send(TextWriter output, string objectName, string method, string arg)
	{
		GameObject go = Find(objectName);
		if (go == null) { output.WriteLine("no active object " + objectName); return; }
		bool received = false;
		// A tap on a part with no receiver reaches the nearest parent that has one (a tile's picture
		// is tapped as the tile).
		for (; go != null && !received; go = go.transform.parent?.gameObject)
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
		{
			MethodInfo m = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			if (m == null) continue;
			received = true;
			object[] args = arg == null ? null : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
			object result = m.Invoke(mb, args);
			if (result is System.Collections.IEnumerator routine) mb.StartCoroutine(routine);
		}
		if (!received) output.WriteLine(objectName + " has no " + method);
	}

	// OBJECT#N: the N-th active object of that name (from 1, in the order they were made, e.g. the
	// tiles of a list or the second of two open dialogs).
	static GameObject Find(string name)
	{
		int at = name.LastIndexOf('#');
		if (at < 0) return GameObject.Find(name);
		return UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name == name.Substring(0, at))
			.ElementAtOrDefault(int.Parse(name.Substring(at + 1)) - 1)?.gameObject;
	}

	static object Convert(string arg, Type type)
	{
		if (type.IsEnum) return Enum.Parse(type, arg);
		if (type == typeof(string) || type == typeof(object)) return arg;
		// A drag: "x,y".
		if (type == typeof(Vector2)) { float[] v = arg.Split(',').Select(p => float.Parse(p, System.Globalization.CultureInfo.InvariantCulture)).ToArray(); return new Vector2(v[0], v[1]); }
		return System.Convert.ChangeType(arg, type, System.Globalization.CultureInfo.InvariantCulture);
	}

	// What the player sees: the scene's name and the text of every active UILabel.
	static void Show(TextWriter output)
	{
		output.WriteLine("scene: " + SceneManager.GetActiveScene().name);
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
			if (label.enabled && !string.IsNullOrEmpty(label.text)) output.WriteLine(label.name + ": " + label.text.Replace("\n", " | "));
	}
}
