// A stand-in for the Unity engine: the application (level loads at the end of the frame, quit and
// URLs recorded), player prefs kept in memory (saved to a file only where the host names one),
// resources as blank placeholders, the handheld indicator and the debug log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        public static int loadedLevel;
        public static bool quitRequested;
        public static readonly List<string> openedURLs = new List<string>();

        internal static void Reset()
        {
            loadedLevel = 0;
            quitRequested = false;
            openedURLs.Clear();
            loads.Clear();
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index) { EngineHost.levelToLoad = index; }

        /// <summary>Loads over a second of frames; progress runs from 0 to 1, then the level is loaded.</summary>
        public static AsyncOperation LoadLevelAsync(int index)
        {
            AsyncOperation op = new AsyncOperation { level = index };
            loads.Add(op);
            return op;
        }

        internal static void UpdateLoads()
        {
            foreach (AsyncOperation op in loads.ToList())
            {
                op.progress = Math.Min(1, ++op.frames * EngineHost.FrameTime);
                if (op.progress >= 1)
                {
                    op.isDone = true;
                    loads.Remove(op);
                    LoadLevel(op.level);
                }
            }
        }

        public static void Quit()
        {
            quitRequested = true;
            EngineHost.Write("Application.Quit");
        }

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            EngineHost.Write("Application.OpenURL " + url);
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int level, frames;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        /// <summary>Where Save writes the prefs and whence they are read; null keeps them in memory.</summary>
        public static string File
        {
            get { return file; }
            set
            {
                file = value;
                values.Clear();
                if (file == null || !System.IO.File.Exists(file))
                    return;
                foreach (string line in System.IO.File.ReadAllLines(file))
                {
                    string[] p = line.Split('\t');
                    if (p.Length == 3)
                        values[p[0]] = p[1] == "int" ? (object)int.Parse(p[2]) : p[2];
                }
            }
        }

        internal static void Reset()
        {
            file = null;
            values.Clear();
        }

        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void SetInt(string key, int value) { values[key] = value; }

        public static void Save()
        {
            if (file != null)
                System.IO.File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
        }
    }

    public static class Resources
    {
        /// <summary>A blank placeholder texture named after the path.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            return new Texture2D(64, 64) { name = path };
        }

        public static Object Load(string path) { return Load(path, typeof(Texture)); }
    }

    public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }

    /// <summary>The device's indicator: there is no device, so these do nothing.</summary>
    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
        public static void StartActivityIndicator() { }
    }

    public static class Debug
    {
        public static void Log(object message) { EngineHost.Write(message == null ? "Null" : message.ToString()); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
