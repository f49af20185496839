// Stand-in for the Unity engine: PlayerPrefs, kept in the JSON file that PLAYERPREFS_FILE names
// (by default one in the user's local application-data folder), so that a relaunch finds them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> _values = new Dictionary<string, object>();

        private static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                return string.IsNullOrEmpty(path)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityPlayerPrefs", "PlayerPrefs.json")
                    : path;
            }
        }

        /// <summary>
        /// Stored values are read only when Load is called, whereas Unity's PlayerPrefs reads them
        /// by itself.
        /// </summary>
        internal static void Load()
        {
            _values = new Dictionary<string, object>();
            if (!File.Exists(FilePath))
            {
                return;
            }
            foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)))
            {
                _values[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? pair.Value.GetInt32() : pair.Value.GetString();
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => _values.TryGetValue(key, out var value) && value is int i ? i : defaultValue;

        public static void SetInt(string key, int value) => _values[key] = value;

        public static string GetString(string key, string defaultValue) => _values.TryGetValue(key, out var value) && value is string s ? s : defaultValue;

        public static void SetString(string key, string value) => _values[key] = value;

        public static void DeleteAll() => _values.Clear();

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(_values));
        }
    }
}
