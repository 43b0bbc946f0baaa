// Stand-ins for Unity's PlayerPrefs (kept in playerprefs.txt in the working folder), Screen,
// SleepTimeout, Application and Caching.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string File = "playerprefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values()
        {
            if (values == null)
            {
                values = new Dictionary<string, int>();
                if (System.IO.File.Exists(File))
                    foreach (string line in System.IO.File.ReadAllLines(File))
                    {
                        string[] parts = line.Split(' ');
                        values[parts[0]] = int.Parse(parts[1]);
                    }
            }
            return values;
        }

        public static int GetInt(string key) => Values().TryGetValue(key, out int value) ? value : 0;

        /// <summary>
        /// Each SetInt here rewrites playerprefs.txt at once, while Unity keeps changes in memory
        /// until Save or quit.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            var lines = new List<string>();
            foreach (var pair in values)
                lines.Add(pair.Key + " " + pair.Value);
            System.IO.File.WriteAllLines(File, lines);
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, int>();
            System.IO.File.Delete(File);
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        public static int targetFrameRate;
    }

    public static class Caching
    {
        /// <summary>
        /// Does nothing here, while Unity's ClearCache deletes the cached asset bundles.
        /// </summary>
        public static void ClearCache() { }
    }
}
