// Stand-in for Unity's PlayerPrefs (UnityEngine), kept in one file in the player's data folder.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> store = new Dictionary<string, object>();
		static bool loaded;

		static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		// Read from the file on the first use in a run.
		static Dictionary<string, object> values
		{
			get
			{
				if (loaded) return store;
				loaded = true;
				if (File.Exists(file))
					foreach (var entry in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
						store[entry.Key] = entry.Value.ValueKind == JsonValueKind.Number ? entry.Value.GetInt32() : entry.Value.GetString();
				return store;
			}
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}

		public static void Save() { File.WriteAllText(file, JsonSerializer.Serialize(values)); }

		// Forgets the values in memory; the next use reads the file again.
		internal static void Unload()
		{
			store.Clear();
			loaded = false;
		}
	}
}
