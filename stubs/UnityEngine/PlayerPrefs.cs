// Stand-in for Unity's PlayerPrefs: values live in memory, Save writes them to PlayerPrefs.txt in
// the working folder, and the next start reads that file.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Only Save writes the file. Unity also writes PlayerPrefs when the application quits.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string path = "PlayerPrefs.txt";
        private static readonly Dictionary<string, object> values = load();

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            object value;
            return values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        /// <summary>
        /// Writes every value to the file, one "key, type, value" line each, tab-separated.
        /// </summary>
        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> entry in values)
            {
                string type = entry.Value is int ? "int" : "float";
                lines.Add(entry.Key + "\t" + type + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", entry.Value));
            }
            File.WriteAllLines(path, lines);
        }

        private static Dictionary<string, object> load()
        {
            Dictionary<string, object> loaded = new Dictionary<string, object>();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] parts = line.Split('\t');
                    loaded[parts[0]] = parts[1] == "int"
                        ? (object)int.Parse(parts[2], CultureInfo.InvariantCulture)
                        : float.Parse(parts[2], CultureInfo.InvariantCulture);
                }
            }
            return loaded;
        }
    }
}
