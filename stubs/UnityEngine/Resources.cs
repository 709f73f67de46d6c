// Stand-in for Unity's Resources and TextAsset (UnityEngine): text files in a Resources folder beside the program.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(file);
			if (!Directory.Exists(dir)) return null;
			string found = Directory.GetFiles(dir, Path.GetFileName(file) + ".*").Order()
				.FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(file));
			if (found == null) return null;
			var asset = new TextAsset { text = File.ReadAllText(found) };
			asset.name = Path.GetFileName(path);
			return asset as T;
		}
	}
}
