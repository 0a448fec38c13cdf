// A stand-in for the Unity engine: time, screen and input. The host sets the input of the next frame;
// a frame reads it through Input.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        /// <summary>
        /// Read-only here and tied to the host's frame time; Unity's fixedDeltaTime can also be
        /// set.
        /// </summary>
        public static float fixedDeltaTime { get { return EngineHost.FrameTime; } }
        public static float timeScale { get { return scale; } set { scale = value < 0 ? 0 : value; } }

        internal static void Advance(float step)
        {
            deltaTime = step * scale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            scale = 1;
            deltaTime = time = 0;
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode { None, Space, Escape, UpArrow, DownArrow }

    public static class Input
    {
        internal sealed class State
        {
            public Touch[] touches = new Touch[0];
            public Vector3 mousePosition;
            public bool mouseHeld;
            public Vector3 acceleration;
            public readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
            public readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        }

        internal static State next = new State(), now = new State();

        internal static void Reset() { next = new State(); now = new State(); }

        internal static void BeginFrame() { now = next; }

        /// <summary>Touches, keys pressed and axes last one frame; the mouse and tilt stay.</summary>
        internal static void EndFrame()
        {
            next = new State { mousePosition = now.mousePosition, mouseHeld = now.mouseHeld, acceleration = now.acceleration };
        }

        public static int touchCount { get { return now.touches.Length; } }
        public static Touch[] touches { get { return now.touches.ToArray(); } }
        public static Touch GetTouch(int index) { return now.touches[index]; }
        public static Vector3 mousePosition { get { return now.mousePosition; } }
        public static Vector3 acceleration { get { return now.acceleration; } }
        /// <summary>
        /// Only button 0 can read as held in this stub; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && now.mouseHeld; }
        public static bool GetKeyDown(KeyCode key) { return now.down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return now.up.Contains(key); }
        /// <summary>
        /// A name other than the four listed gives KeyCode.None and so false here, where Unity
        /// throws an ArgumentException for an unknown key name.
        /// </summary>
        public static bool GetKeyDown(string name) { return GetKeyDown(Parse(name)); }

        public static float GetAxis(string name)
        {
            float v;
            return now.axes.TryGetValue(name, out v) ? v : 0;
        }

        static KeyCode Parse(string name)
        {
            switch (name)
            {
                case "space": return KeyCode.Space;
                case "escape": return KeyCode.Escape;
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                default: return KeyCode.None;
            }
        }
    }

    public static class iPhoneInput
    {
        public static Vector3 acceleration { get { return Input.acceleration; } }
    }
}
