// Stand-in for the Unity engine, not Unity itself: time, input, screen, levels, saved preferences
// and logging, as the scripts read them. The host sets the input for the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum KeyCode { Escape, LeftShift }

    public static class Input
    {
        internal static readonly List<Touch> frameTouches = new List<Touch>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<string> buttonsDown = new HashSet<string>(), buttonsUp = new HashSet<string>();
        internal static readonly HashSet<string> buttonsHeld = new HashSet<string>();

        public static Touch[] touches => frameTouches.ToArray();
        public static int touchCount => frameTouches.Count;
        public static Vector3 acceleration { get; set; } // set by the host

        public static Touch GetTouch(int index) => frameTouches[index];

        /// <summary>
        /// An axis the host has not set reads 0 here, whereas Unity throws for an axis name missing
        /// from its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;

        public static bool GetKey(KeyCode key) => keys.Contains(key);

        // By name, as "left shift" for KeyCode.LeftShift.
        public static bool GetKey(string name) =>
            Enum.TryParse(name.Replace(" ", ""), true, out KeyCode key) && keys.Contains(key);

        public static bool GetButton(string buttonName) => buttonsHeld.Contains(buttonName);

        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);

        public static bool GetButtonUp(string buttonName) => buttonsUp.Contains(buttonName);
    }

    public static class Screen
    {
        public static int width = 800; // set by the host
        public static int height = 480; // set by the host
    }

    public static class Application
    {
        internal static string pendingLevel;

        public static string loadedLevelName { get; internal set; } = "";
        public static bool isLoadingLevel => pendingLevel != null;
        public static bool quitRequested { get; internal set; } // the host's part: Quit was called

        // Takes effect at the end of the frame.
        public static void LoadLevel(string name) => pendingLevel = name;

        public static void Quit() => quitRequested = true;
    }

    // Held in memory.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value) => ints[key] = value;

        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out var v) ? v : defaultValue;

        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so adding a component with this attribute adds nothing else,
        /// whereas Unity also adds the required component.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }
}
