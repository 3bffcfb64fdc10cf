// A stand-in for the Unity engine, which does not run here: the members that the game's scripts call,
// and the few with which host/ lays out and plays the scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly HashSet<GameObject> Kept = new();

        public static void DontDestroyOnLoad(Object target) => Kept.Add((GameObject)target);
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> Open = new();

        public GameObject() => Open.Add(this);

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T { gameObject = this };
            SceneManagement.SceneManager.Added.Add(component);
            component.Call("Awake");
            return component;
        }
    }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject { get; internal set; }

        internal void Call(string method) => GetType()
            .GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
            ?.Invoke(this, null);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    // Each key is a file in the folder PlayerPrefs of the working directory, so a save outlives the program.
    public static class PlayerPrefs
    {
        static string PathOf(string key) => Path.Combine("PlayerPrefs", key);

        public static string GetString(string key) => File.Exists(PathOf(key)) ? File.ReadAllText(PathOf(key)) : "";

        public static int GetInt(string key) => int.TryParse(GetString(key), out var value) ? value : 0;

        public static void SetString(string key, string value)
        {
            Directory.CreateDirectory("PlayerPrefs");
            File.WriteAllText(PathOf(key), value);
        }

        public static void SetInt(string key, int value) => SetString(key, value.ToString());
    }

    public static class Random
    {
        // min included, max left out, as Unity's int overload.
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = "";
    }

    public class InputField : MonoBehaviour
    {
        public string text { get; set; } = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build's scene list: each scene's name with the code that lays it out.
        public static readonly Dictionary<string, Action> Layouts = new();
        internal static readonly List<MonoBehaviour> Added = new();

        public static void LoadScene(string sceneName)
        {
            if (!Layouts.TryGetValue(sceneName, out var layout))
                throw new ArgumentException($"Scene '{sceneName}' is not in the build's scene list.");
            GameObject.Open.RemoveAll(o => !Object.Kept.Contains(o));
            Added.Clear();
            layout();
            foreach (var component in Added) component.Call("Start");
        }
    }
}
