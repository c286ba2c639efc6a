// Stand-in for the engine's input, GUI, preferences and helpers (UnityEngine), not the engine: the
// host fills Input for one frame, GUI keeps what it last drew, PlayerPrefs live in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static readonly HashSet<string> buttonsDown = new HashSet<string>();
        public static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        public static bool GetButtonDown(string buttonName)
        {
            // A button name that the host never added gives false here, unlike Unity, which throws
            // for a button not set up in its input settings.
            return buttonsDown.Contains(buttonName);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return keysUp.Contains(key);
        }
    }

    public class Event
    {
        public static Event current = new Event();
        public Vector2 mousePosition;
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static (Rect position, Texture2D image)? drawn;

        public static void DrawTexture(Rect position, Texture2D image)
        {
            drawn = (position, image);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object value) && value is string s ? s : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) && value is int i ? i : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The upper bound is excluded.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class HideInInspectorAttribute : Attribute
    {
    }
}
