// Stand-in for UnityEngine.Resources and the asset types it hands out (TextAsset, Sprite,
// Texture2D, AudioClip) plus WWW. Resources are the files under Resources/ beside the program:
// text files load as TextAsset; art and sound load as blank placeholders, also when missing.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public byte[] bytes { get; internal set; } = new byte[0];
		public override string ToString() => new UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF');
	}

	public class Texture2D : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public static class Resources
	{
		static readonly string[] TextKinds = { ".txt", ".xml", ".json", ".csv", ".bytes", ".html", ".htm", ".yaml" };

		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

		static Object Load(string path, Type type)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault() : null;
			bool text = file != null && TextKinds.Contains(Path.GetExtension(file).ToLowerInvariant());
			string name = Path.GetFileName(path);
			if (text && type.IsAssignableFrom(typeof(TextAsset))) return new TextAsset { name = name, bytes = File.ReadAllBytes(file) };
			if (type == typeof(GameObject)) return EngineLoop.Prefab(new GameObject(name));
			if (type == typeof(Sprite) || type == typeof(Texture2D) || type == typeof(AudioClip)) return Placeholder(type, name);
			if (file != null && !text) return Placeholder(typeof(Texture2D), name);
			return null;
		}

		static Object Placeholder(Type type, string name)
		{
			var o = (Object)Activator.CreateInstance(type);
			o.name = name;
			return o;
		}
	}

	// Stand-in for WWW: reads file:// addresses; there is no network here.
	public class WWW
	{
		public WWW(string url)
		{
			if (url.StartsWith("file://") && File.Exists(url.Substring(7))) text = File.ReadAllText(url.Substring(7));
			else Debug.LogWarning("no network: " + url);
		}
		public string text { get; } = "";
	}
}
