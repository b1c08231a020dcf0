// Stand-in for UnityEngine.Resources and the asset types it hands out (TextAsset, Sprite,
// Texture2D, AudioClip) plus WWW. Resources are the text files under Resources/ beside the program;
// art and sound load as blank placeholders.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public byte[] bytes { get; internal set; }
		public override string ToString() => new UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF');
	}

	public class Texture2D : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public static class Resources
	{
		// The file name.* as a TextAsset, or null.
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault() : null;
			return file == null ? null : new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(file) };
		}

		// Art and sound: a blank placeholder, also when missing.
		public static T Load<T>(string path) where T : Object, new() => new T { name = Path.GetFileName(path) };
	}

	// Stand-in for WWW: there is no network here, so a download has no text.
	public class WWW
	{
		public WWW(string url) => Debug.LogWarning("no network: " + url);
		public string text => "";
	}
}
