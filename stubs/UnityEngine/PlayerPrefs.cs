// Stand-in for the Unity engine (plain: lets the code run, renders nothing): PlayerPrefs kept in a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// In memory, written on every change to PlayerPrefs.json in the folder named by the
    /// environment variable GAME_PREFS_DIR (unset: memory only), read again by EngineHost.Reset.
    /// </summary>
    public class PlayerPrefs
    {
        internal const string DirVariable = "GAME_PREFS_DIR";
        const string FileName = "PlayerPrefs.json";

        // key -> [kind ("int" / "string"), value]
        static readonly Dictionary<string, string[]> values = new Dictionary<string, string[]>();

        static PlayerPrefs()
        {
            Load();
        }

        static string FilePath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable(DirVariable);
                return string.IsNullOrEmpty(dir) ? null : Path.Combine(dir, FileName);
            }
        }

        internal static void Load()
        {
            values.Clear();
            string path = FilePath;
            if (path == null || !File.Exists(path)) return;
            var read = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(path));
            if (read == null) return;
            foreach (var kv in read) values[kv.Key] = kv.Value;
        }

        public static void Save()
        {
            string path = FilePath;
            if (path == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonSerializer.Serialize(values));
        }

        static void Set(string key, string kind, string value)
        {
            values[key] = new[] { kind, value };
            // Every set saves the file at once, and so does DeleteKey, unlike Unity, which keeps
            // changes in memory until Save is called or the application quits.
            Save();
        }

        static string Get(string key, string kind)
        {
            return values.TryGetValue(key, out string[] v) && v[0] == kind ? v[1] : null;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, "int", value.ToString(CultureInfo.InvariantCulture));
        }

        public static int GetInt(string key, int defaultValue)
        {
            string v = Get(key, "int");
            return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
        }

        public static void SetString(string key, string value)
        {
            Set(key, "string", value ?? "");
        }

        public static string GetString(string key, string defaultValue)
        {
            return Get(key, "string") ?? defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            if (values.Remove(key)) Save();
        }
    }
}
