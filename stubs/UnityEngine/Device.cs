// Stands in for the Unity engine's device side: PlayerPrefs in a plain text file, audio, screen,
// the Android activity indicator, and the physics and animation components the scripts name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Kept in the file that PLAYERPREFS_FILE names (playerprefs.txt by default): read at start,
    /// written by Save and on Quit. One key a line: name, int or string, value, split by tabs.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        static string Path
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; }
        }
        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) && value is int found ? found : defaultValue;
        }
        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object value) && value is string found ? found : "";
        }
        public static void SetString(string key, string value)
        {
            values[key] = value;
        }
        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }
        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }
        public static void Save()
        {
            File.WriteAllLines(Path, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
        }
        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(Path)) return;
            foreach (string line in File.ReadAllLines(Path))
            {
                string[] field = line.Split('\t');
                values[field[0]] = field[1] == "int" ? int.Parse(field[2]) : field[2];
            }
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play()
        {
            // In this stub Play only logs the clip's name, where Unity plays the clip.
            Debug.Log("AudioSource.Play: " + clip.name);
        }
    }

    public class AudioClip : Object
    {
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum AndroidActivityIndicatorStyle { Large }

    public static class Handheld
    {
        static AndroidActivityIndicatorStyle style;
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle value)
        {
            style = value;
        }
        public static void StartActivityIndicator()
        {
            // In this stub this only logs the style, where Unity shows a spinner on the device.
            Debug.Log("Activity indicator started: " + style);
        }
    }

    public static class Mathf
    {
        public static int CeilToInt(float f)
        {
            return (int)Math.Ceiling(f);
        }
        public static float Clamp01(float value)
        {
            return Math.Min(Math.Max(value, 0), 1);
        }
    }

    public class Collider : Component
    {
    }

    public class Animator : Behaviour
    {
    }
}
