// A stand-in for the Unity engine, which these machines lack: PlayerPrefs, Random, Debug, Input and
// Application, with only the members that the game's scripts call (and DeleteAll for the tests).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Kept in one small file beside the program, as the engine keeps them on the device, so that they
    /// last from one run to the next.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        private static readonly Dictionary<string, int> prefs = File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        /// <summary>
        /// 0 for a key that was never saved.
        /// </summary>
        public static int GetInt(string key)
        {
            int value;
            prefs.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static void DeleteAll()
        {
            prefs.Clear();
            File.Delete(file);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// From min up to, not including, max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key)
        {
            return Engine.held.Contains(key);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.HasQuit = true;
        }
    }
}
