// Stand-in for the Unity engine: only the members that src/ calls, plus the few that the example
// needs to play Unity's part (SendMessage, the host-set Input.keyDown and Time.deltaTime). It draws
// nothing; the example prints what the screen shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using StbImageSharp;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        public static void print(object message) { Debug.Log(message); }

        /// <summary>Runs the routine to its end at once.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext()) { }
        }

        /// <summary>Calls the named method now; the delay is not waited.</summary>
        public void Invoke(string methodName, float time)
        {
            if (!SendMessage(methodName))
                Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
        }

        /// <summary>Calls a message method (Awake, Start, Update, a device's answer) where the behaviour has one.</summary>
        public bool SendMessage(string methodName, params object[] args)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) method.Invoke(this, args);
            return method != null;
        }
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf { get; private set; }
        public GameObject(string name) { this.name = name; }
        public void SetActive(bool value) { activeSelf = value; }
    }

    public class Texture
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class MeshRenderer { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height) { }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color red { get { return new Color { r = 1, a = 1 }; } }
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    /// <summary>Kept as key=value lines in PlayerPrefs.txt in the working folder, read and written on each call.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";

        static Dictionary<string, string> Load()
        {
            if (!File.Exists(FileName)) return new Dictionary<string, string>();
            return File.ReadAllLines(FileName).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return Load().TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            var prefs = Load();
            prefs[key] = value;
            File.WriteAllLines(FileName, prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return int.TryParse(GetString(key), out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        public static void DeleteAll() { File.Delete(FileName); }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        /// <summary>Set by the host for the frame.</summary>
        public static KeyCode keyDown;
        public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
    }

    public static class Time
    {
        /// <summary>Set by the host for the frame.</summary>
        public static float deltaTime;
    }

    public static class Screen
    {
        public static int width = 1080;
    }

    public static class Application
    {
        public static string bundleIdentifier;
        public static event Action quitting;
        public static void Quit() { if (quitting != null) quitting(); }
        public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    /// <summary>Loads a file:// url at once. As in Unity, a file that can't be read sets error, and the
    /// texture is never null: what can't be read or is no image gives a blank 8x8 placeholder.</summary>
    public class WWW : IDisposable
    {
        public readonly Texture2D texture = new Texture2D(8, 8);
        public readonly string error;

        public WWW(string url)
        {
            byte[] bytes;
            try { bytes = File.ReadAllBytes(new Uri(url).LocalPath); }
            catch (Exception e) { error = e.Message; return; }
            try
            {
                var image = ImageResult.FromMemory(bytes);
                texture = new Texture2D(image.Width, image.Height);
            }
            catch (Exception) { }
        }

        public void Dispose() { }
    }

    /// <summary>Stand-in for the Android device: prints the call it would make; no gallery opens here.</summary>
    public class AndroidJavaClass : IDisposable
    {
        readonly string className;
        public AndroidJavaClass(string className) { this.className = className; }

        public void CallStatic(string methodName, params object[] args)
        {
            Console.WriteLine("Android: " + className + " " + methodName + " " + string.Join(" ", args.Select(a => a is string ? "\"" + a + "\"" : a)));
        }

        public void Dispose() { }
    }
}

namespace UnityEngine.UI
{
    public class Text
    {
        public string text = "";
    }

    public class RawImage
    {
        public Texture texture;
    }
}
