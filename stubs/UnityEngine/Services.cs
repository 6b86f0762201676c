// Stand-in for the Unity engine: PlayerPrefs (an in-memory store), Input (keys the host holds) and
// Debug (lines on standard output).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Values last only while the process runs; Unity saves them to disk.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public enum KeyCode { RightArrow, LeftArrow }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), pressed = new HashSet<string>();
        static HashSet<string> downThisFrame = new HashSet<string>();

        public static bool GetKey(string name) => held.Contains(name);

        // Only in the first frame after the press.
        public static bool GetKeyDown(KeyCode key) => downThisFrame.Contains(key == KeyCode.RightArrow ? "right" : "left");

        internal static void Set(string name, bool down)
        {
            if (!down) held.Remove(name);
            else if (held.Add(name)) pressed.Add(name);
        }

        internal static void NextFrame()
        {
            downThisFrame = new HashSet<string>(pressed);
            pressed.Clear();
        }

        internal static void Clear()
        {
            held.Clear();
            pressed.Clear();
            downThisFrame.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Draws nothing; Unity draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
