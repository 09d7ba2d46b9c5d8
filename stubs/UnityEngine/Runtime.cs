// Stands in for Unity's player services: Input, Screen, PlayerPrefs, Application, Debug, Handheld
// and RangeAttribute. The host (Host.cs) feeds the input and registers the scene loader.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        // What is held this frame and what was held the frame before, fed by the host.
        internal static HashSet<string> held = new HashSet<string>(), wasHeld = new HashSet<string>();
        internal static Touch[] touches = new Touch[0];

        public static bool GetButtonDown(string buttonName) => held.Contains(buttonName) && !wasHeld.Contains(buttonName);
        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
        public static bool GetKeyUp(KeyCode key) => wasHeld.Contains(key.ToString()) && !held.Contains(key.ToString());

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Screen
    {
        public static int width = 720, height = 1280;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        static void Save()
        {
            if (file != null)
            {
                File.WriteAllText(file, JsonSerializer.Serialize(values));
            }
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            Save();
        }

        internal static IEnumerable<KeyValuePair<string, object>> All => values;

        // Kept in the file the host names, so that a later run goes on with the same saved game; in memory when none is named.
        internal static void Open(string path)
        {
            file = path;
            values.Clear();
            if (path == null || !File.Exists(path))
            {
                return;
            }
            foreach (var p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)))
            {
                values[p.Key] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : p.Value.GetString();
            }
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManagement.Host.Request(Array.IndexOf(SceneManagement.Host.scenes, name));
        public static void LoadLevel(int index) => SceneManagement.Host.Request(index);
        public static void Quit() => SceneManagement.Host.quit?.Invoke();
    }

    public static class Debug
    {
        internal static readonly List<string> errors = new List<string>();

        // The player's log, which a phone does not show: ParticleFollow prints to it every step.
        public static void Log(object message)
        {
        }

        public static void LogError(object message)
        {
            errors.Add(message.ToString());
            Console.Error.WriteLine(message);
        }

        public static void LogException(Exception exception) => LogError(exception);
    }

    public static class Handheld
    {
        internal static int vibrations;

        public static void Vibrate() => vibrations++;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
