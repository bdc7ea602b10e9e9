// Stand-in for the Unity engine's Application and PlayerPrefs: levels are built by the builders that the
// host registers, and the preferences are kept in a file (named by UNITY_PLAYERPREFS, else
// PlayerPrefs.txt in the user's local application data), so they last from one run to the next.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        internal static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();

        public static int loadedLevel { get; private set; }

        public static void Quit()
        {
            Engine.QuitCalled = true;
        }

        /// <summary>
        /// Drops every object and builds level n again.
        /// </summary>
        public static void LoadLevel(int index)
        {
            foreach (GameObject g in Engine.objects)
                g.dropped = true;
            Engine.objects.Clear();
            loadedLevel = index;
            levels[index]();
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static string FilePath
        {
            get
            {
                return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "PlayerPrefs.txt");
            }
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FilePath) ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
