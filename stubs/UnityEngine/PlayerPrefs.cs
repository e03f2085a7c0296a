// Stand-in for the Unity engine's PlayerPrefs: the values live in PlayerPrefs.txt in the working
// directory, one key=value a line, numbers in invariant culture. The file is read at first use
// and written at each change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FileName))
                    {
                        foreach (string line in File.ReadAllLines(FileName))
                        {
                            int equals = line.IndexOf('=');
                            if (equals > 0)
                            {
                                values[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                            }
                        }
                    }
                }
                return values;
            }
        }

        /// <summary>
        /// Rewrites the whole file on every change, whereas Unity keeps changes in memory and
        /// writes them on PlayerPrefs.Save or when the application quits.
        /// </summary>
        static void Set(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(FileName, Values.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static float GetFloat(string key)
        {
            float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
            return value;
        }

        public static int GetInt(string key)
        {
            int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value);
            return value;
        }

        public static string GetString(string key)
        {
            return Values.TryGetValue(key, out string value) ? value : "";
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            File.Delete(FileName);
        }
    }
}
