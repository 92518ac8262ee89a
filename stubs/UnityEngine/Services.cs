// Stand-in for Unity's runtime services: Time (a fixed 1/60 s step a frame, scaled by timeScale),
// Application (persistentDataPath from the UNITY_PERSISTENT_DATA_PATH environment variable),
// Debug (to standard error), PlayerPrefs (kept in one file in persistentDataPath), Resources (the
// registry the start fills), TextAsset, Screen and JsonUtility (public fields only, no
// dictionaries and no [NonSerialized] fields, as Unity's serializer reads and writes them).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Follows the stepped unscaled time here, not the real clock as in Unity.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        /// <summary>
        /// Same as time here, so it does not restart when a scene loads, unlike Unity, where it
        /// counts from the latest level load.
        /// </summary>
        public static float timeSinceLevelLoad => time;
        public static float fixedDeltaTime { get; set; } = Engine.FrameTime;
        public static float maximumDeltaTime { get; set; } = 1f / 3;
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            // maximumDeltaTime is not applied here, unlike Unity, which caps deltaTime at it.
            deltaTime = dt * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = 0;
            frameCount = 0;
            timeScale = 1f;
        }
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Security");
                Directory.CreateDirectory(path);
                return path;
            }
        }
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static string identifier => "com.security.fillshikaku";
        public static int targetFrameRate { get; set; } = 60;
        public static readonly List<string> OpenedUrls = new List<string>();

        /// <summary>No browser here: the address is recorded and printed.</summary>
        public static void OpenURL(string url)
        {
            OpenedUrls.Add(url);
            Console.Error.WriteLine("[OpenURL] " + url);
        }

        public static void Quit() => Engine.Quit();
    }

    public static class Debug
    {
        static bool Verbose => Environment.GetEnvironmentVariable("UNITY_LOG") == "1";
        /// <summary>
        /// Log and LogWarning print only when UNITY_LOG is 1, unlike Unity, which always logs them;
        /// LogError always prints.
        /// </summary>
        public static void Log(object message) { if (Verbose) Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { if (Verbose) Console.Error.WriteLine("Warning: " + message); }
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        /// <summary>As Unity's console: the exception's type and message, then its stack trace.</summary>
        public static void LogException(Exception exception)
        {
            Engine.Errors.Add(exception.ToString());
            Console.Error.WriteLine(exception.GetType().Name + ": " + exception.Message + "\n" + exception.StackTrace);
        }
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default, float duration = 0) { }
    }

    /// <summary>Values kept in memory and written through to PlayerPrefs.json in persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        internal static void Reload()
        {
            values = File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                : new Dictionary<string, JsonElement>();
        }

        static void Put(string key, object value)
        {
            values[key] = JsonSerializer.SerializeToElement(value);
            Save();
        }

        public static void SetInt(string key, int value) => Put(key, value);
        public static void SetFloat(string key, float value) => Put(key, value);
        public static void SetString(string key, string value) => Put(key, value);
        public static int GetInt(string key, int defaultValue = 0) =>
            values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out var i) ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) =>
            values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defaultValue;
        public static string GetString(string key, string defaultValue = "") =>
            values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) { values.Remove(key); Save(); }
        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver
            {
                Modifiers =
                {
                    info =>
                    {
                        if (info.Kind != JsonTypeInfoKind.Object) return;
                        for (int i = info.Properties.Count - 1; i >= 0; i--)
                            if (!(info.Properties[i].AttributeProvider is FieldInfo field) || field.IsNotSerialized ||
                                typeof(System.Collections.IDictionary).IsAssignableFrom(info.Properties[i].PropertyType))
                                info.Properties.RemoveAt(i);
                    },
                },
            },
        };

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, Options);
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), Options);
    }

    /// <summary>A text file among the assets.</summary>
    public class TextAsset : Object
    {
        public TextAsset(string text) => this.text = text;
        public string text { get; }
    }

    public static class Resources
    {
        public static Object Load(string path) => Engine.LoadResource(path);
        public static T Load<T>(string path) where T : Object
        {
            var o = Engine.LoadResource(path);
            if (o is T t) return t;
            if (o is GameObject g && typeof(Component).IsAssignableFrom(typeof(T))) return g.GetComponent<T>();
            return null;
        }
        /// <summary>
        /// Gives at most the one asset found at that exact path, unlike Unity, which loads every
        /// asset in the folder at that path.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object => Load<T>(path) is T t ? new[] { t } : new T[0];
        public static void UnloadAsset(Object assetToUnload) { }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 and 326 dpi in this stub, whereas Unity reports the actual screen
        /// or window.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
        public static float dpi => 326;
    }
}
