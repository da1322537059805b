// Stand-in for the Unity engine: only what the game's scripts call and what host/ needs to run
// them. Nothing is drawn; the host builds the scene and sends Awake, Start and Update.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        public GameObject gameObject;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public static void print(object message) => Console.WriteLine(message);
    }

    public class GameObject
    {
        // The objects of the scene being played; the host clears it when it builds a new scene.
        public static readonly List<GameObject> all = new List<GameObject>();
        readonly List<MonoBehaviour> components = new List<MonoBehaviour>();
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName)
        {
            foreach (var component in components)
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(component, null);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            all.Where(o => o.activeSelf && o.tag == tag).ToArray();
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        // Keys released during this frame; the host adds them and clears them after the frame.
        public static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();

        public static bool GetKeyUp(KeyCode key) => released.Contains(key);
    }

    public static class PlayerPrefs
    {
        // Kept in memory for the run.
        public static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static void SetInt(string key, int value) => values[key] = value;

        public static int GetInt(string key) => values.GetValueOrDefault(key);

        public static void Save() { }
    }

    public static class Application
    {
        // The scenes of the build, by index; set by the host.
        public static string[] levels = { };
        public static int loadedLevel;
        // The level asked for by the last LoadLevel; the host builds it once the command is done.
        public static int? levelToLoad;

        public static string loadedLevelName => levels[loadedLevel];

        public static void LoadLevel(int index) => levelToLoad = index;

        public static void LoadLevel(string name) => levelToLoad = Array.IndexOf(levels, name);
    }

    // The bridge to Android's Java: each call is recorded as class.method(arguments).
    public class AndroidJavaObject
    {
        public static readonly List<string> calls = new List<string>();
        protected readonly string className;

        public AndroidJavaObject(string className) => this.className = className;

        public void Call(string methodName, params object[] args) =>
            calls.Add(className + "." + methodName + "(" + string.Join(", ", args) + ")");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        // Static methods that return an object of the class, such as the plugin's instance.
        public T CallStatic<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return (T)(object)new AndroidJavaObject(className);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityEngine.SocialPlatforms { }
