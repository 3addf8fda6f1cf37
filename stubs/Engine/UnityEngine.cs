// Stand-in for the Unity engine, which hosts the scripts and is not here: only the members that the
// scripts, the start and the tests call. Like Unity, it calls the scripts' messages by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void DontDestroyOnLoad(Object target) => GameObject.kept.Add(((Component)target).gameObject);
    }

    public class GameObject : Object
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public bool activeSelf;
        public bool activeInHierarchy => activeSelf && transform.parent?.gameObject.activeInHierarchy != false;

        public GameObject(string name, GameObject parent = null, bool active = true)
        {
            this.name = name;
            activeSelf = active;
            transform = AddComponent<Transform>();
            transform.parent = parent?.transform;
            scene.Add(this);
        }

        public static GameObject Find(string name) => scene.Find(g => g.name == name && g.activeInHierarchy);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            component.Send("Awake");
            if (activeSelf) component.Send("OnEnable");
            return component;
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            if (!value) SendMessage("OnDisable");
            activeSelf = value;
            if (value) SendMessage("OnEnable");
        }

        public void SendMessage(string methodName, object value = null) => components.ToList().ForEach(c => c.Send(methodName, value));
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public new string name => gameObject.name;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal void Send(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Transform root => parent?.root ?? this;

        public Transform Find(string path) => path.Split('/').Aggregate(this, (above, part) =>
            GameObject.scene.Find(g => above != null && g.transform.parent == above && g.name == part)?.transform);
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext()) { }
        }
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("[sound] " + clip.name);
    }

    public static class Application
    {
        public static string loadedLevelName = "";

        public static void LoadLevel(string name)
        {
            GameObject.scene.RemoveAll(g => !GameObject.kept.Contains(g.transform.root.gameObject));
            loadedLevelName = name;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
    }

    // kept in PlayerPrefs.txt in the working folder, a "key=value" a line
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static Dictionary<string, string> Values => values ??= File.Exists("PlayerPrefs.txt")
            ? File.ReadAllLines("PlayerPrefs.txt").Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static string GetString(string key, string defaultValue = "") => Values.GetValueOrDefault(key, defaultValue);

        public static int GetInt(string key) => int.Parse(GetString(key, "0"));

        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines("PlayerPrefs.txt", Values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete("PlayerPrefs.txt");
        }
    }

    public class WWWForm
    {
        internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();

        public void AddField(string fieldName, string value) => fields[fieldName] = value;
    }

    // posts at once: the coroutine that yields it finds it done
    public class WWW
    {
        public readonly string text, error;

        public WWW(string url, WWWForm form)
        {
            try
            {
                HttpResponseMessage answer = new HttpClient().PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
                text = answer.Content.ReadAsStringAsync().Result;
                if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;

        public void SetNativeSize() { }
    }
}
