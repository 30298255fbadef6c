// Stand-in for Unity: the phone the game runs on. Screen, Application (an Android platform whose
// OpenURL and Quit are recorded), the Android Java bridge (records classes, calls and arguments),
// PlayerPrefs (kept in a small file) and Resources (prefabs that the host registers by path).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { Android = 11 }

    public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3 }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
        public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static bool quitRequested;

        public static void OpenURL(string url) => Recorder.Add("url: " + url);

        public static void Quit()
        {
            quitRequested = true;
            Recorder.Add("quit");
        }
    }

    public class AndroidJavaObject
    {
        /// <summary>Every Java object made, in order, with the calls made on it.</summary>
        public static readonly List<AndroidJavaObject> Made = new List<AndroidJavaObject>();
        public readonly string className;
        public readonly List<(string method, object[] args)> calls = new List<(string, object[])>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Made.Add(this);
        }

        public void Call(string methodName, params object[] args)
        {
            calls.Add((methodName, args));
            if (methodName == "startActivity") Recorder.Add("intent: " + string.Join(" ", args.Select(a => a.ToString())));
        }

        public T Call<T>(string methodName, params object[] args)
        {
            calls.Add((methodName, args));
            return this is T self ? self : default;
        }

        /// <summary>A static field: a string constant gives its own name, an object a new Java object.</summary>
        public T GetStatic<T>(string fieldName) =>
            typeof(T) == typeof(string) ? (T)(object)fieldName : (T)(object)new AndroidJavaObject(className + "." + fieldName);

        public override string ToString() =>
            className + string.Concat(calls.Select(c => " " + c.method + "(" + string.Join(", ", c.args) + ")"));
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    /// <summary>Kept in a small file, PLAYERPREFS_FILE or a file in the user's application data.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> values;

        public static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ??
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "ludo-playerprefs.txt");

        private static Dictionary<string, int> Values => values ??= File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void Save() => File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>Host side: keeps the object as an asset under this path, out of every scene.</summary>
        public static GameObject Add(string path, GameObject prefab)
        {
            PlayerLoop.Scene.Remove(prefab);
            assets[path] = prefab;
            return prefab;
        }

        public static Object Load(string path) => assets.TryGetValue(path, out var o) ? o : null;
    }
}
