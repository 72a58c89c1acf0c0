// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only
// the members that the game's scripts and the example host call. The host (examples/Host) plays
// the engine's part: it builds the scenes, wakes the scripts and lets time pass.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        // Copies the object and its components into the loaded scene and wakes the copies.
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.components.Clear();
            foreach (var c in original.components)
            {
                copy.components.Add(c.CopyTo(copy));
            }
            SceneManager.objects.Add(copy);
            copy.SendMessage("Awake");
            return copy;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).keep = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        static float now;
        static readonly List<(float due, MonoBehaviour target, string method)> invoked = new List<(float, MonoBehaviour, string)>();

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public void Invoke(string methodName, float time)
        {
            invoked.Add((now + time, this, methodName));
        }

        // Lets time pass: what was invoked runs, earliest first, until nothing is left or a scene
        // load is asked for, which it tells. Calls on objects that are no longer loaded are dropped.
        public static bool RunInvoked()
        {
            while (invoked.Count > 0 && SceneManager.sceneToLoad == null)
            {
                var next = invoked.OrderBy(i => i.due).First();
                invoked.Remove(next);
                now = next.due;
                if (SceneManager.objects.Contains(next.target.gameObject))
                {
                    next.target.GetType().GetMethod(next.method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .Invoke(next.target, null);
                }
            }
            return SceneManager.sceneToLoad != null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool keep; // kept across scene loads
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            foreach (var type in components)
            {
                AddComponent(type);
            }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            if (component is Transform && components.Count > 0)
            {
                components[0] = component;
            }
            else
            {
                components.Add(component);
            }
            return component;
        }

        // Calls the method of that name, private and static ones too, on every component that has one.
        public void SendMessage(string methodName, object value = null)
        {
            object[] args = value == null ? new object[0] : new[] { value };
            foreach (var c in components.ToArray())
            {
                var method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null && method.GetParameters().Length == args.Length)
                {
                    method.Invoke(c, args);
                }
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Transform parent;
    }

    public class RectTransform : Transform
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("error: " + message);
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return prefs.TryGetValue(key, out var value) && value is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return prefs.TryGetValue(key, out var value) && value is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }

        public static void DeleteAll()
        {
            prefs.Clear();
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioClip : Object
    {
    }

    // No device: it prints what it would play.
    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            Debug.Log("music: " + clip.name);
        }

        public void PlayOneShot(AudioClip sound)
        {
            Debug.Log("sound: " + sound.name);
        }
    }

    public static class Application
    {
        // The index of the loaded scene in the host's list of scenes.
        public static int loadedLevel
        {
            get { return Array.IndexOf(SceneManager.buildScenes, SceneManager.loadedScene); }
        }

        public static void LoadLevel(int index)
        {
            SceneManager.LoadScene(SceneManager.buildScenes[index]);
        }

        public static void OpenURL(string url)
        {
            Debug.Log("open: " + url);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string[] buildScenes = new string[0];
        public static string loadedScene;
        // The load asked for; like Unity, the host carries it out once the current call has returned.
        public static string sceneToLoad;
        // Every object of the loaded scene, and the run-long ones.
        public static readonly List<GameObject> objects = new List<GameObject>();

        public static void LoadScene(string sceneName)
        {
            sceneToLoad = sceneName;
        }
    }
}
