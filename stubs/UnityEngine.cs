// Stand-in for the Unity engine (namespace UnityEngine), which is not on these machines: only the
// members that the game's scripts, the example and the tests call. Engine.cs holds the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Deferred, as in the engine: the object goes at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.DestroyAtEndOfFrame(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.KeptOnLoad = true;
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public sealed class GameObject : Object
    {
        readonly List<Component> _components = new List<Component>();
        internal bool KeptOnLoad;

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            Engine.Objects.Add(this);
        }

        public bool activeSelf { get; private set; }

        public void SetActive(bool value)
        {
            // Only sets the flag here; Unity also sends OnEnable or OnDisable to the object's
            // enabled components.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // The new component gets no Awake or OnEnable here, unlike Unity, which calls both at
            // once on an active object; Host.Load sends them by message instead.
            T component = new T();
            component.gameObject = this;
            _components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return _components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return _components.OfType<T>().ToArray();
        }

        internal void RemoveComponent(Component component)
        {
            _components.Remove(component);
        }

        public static GameObject Find(string name)
        {
            // Inactive objects are found too, unlike Unity, whose GameObject.Find returns only
            // active ones.
            return Engine.Objects.FirstOrDefault(gameObject => gameObject.name == name);
        }

        /// <summary>
        /// Calls the method of that name, private ones included, on each component that has it; a
        /// method that returns IEnumerator runs as a coroutine.
        /// </summary>
        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (Component component in _components.ToArray())
            {
                received |= Engine.Call(component, methodName);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                // Throws here, unlike Unity, which logs an error and goes on.
                throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain flag here; in Unity, changing enabled also sends OnEnable or OnDisable.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }

    public class Camera : Behaviour
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        bool _paused;
        public AudioClip clip;
        public float volume = 1;
        public float time;

        /// <summary>
        /// Stays true until Pause or Stop, because no clip has a length here; in Unity it turns
        /// false when a clip that doesn't loop ends.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            _paused = false;
        }

        public void Pause()
        {
            _paused = isPlaying;
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying = _paused;
            _paused = false;
        }

        public void Stop()
        {
            isPlaying = false;
            _paused = false;
            time = 0;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    /// <summary>
    /// Reads from the Resources folder beside the program; the path leaves out the file's extension.
    /// </summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder)
                ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault()
                : null;
            if (file == null)
            {
                return null;
            }
            if (typeof(T) == typeof(TextAsset))
            {
                return new TextAsset { name = path, text = File.ReadAllText(file) } as T;
            }
            return new AudioClip { name = path } as T;
        }
    }

    /// <summary>
    /// Loads a local file path or file:// URL at once; error holds the reason where it can't.
    /// </summary>
    public class WWW
    {
        readonly AudioClip _clip;

        public WWW(string url)
        {
            string path = url.StartsWith("file://") ? new Uri(url).LocalPath : url;
            try
            {
                File.ReadAllBytes(path);
                _clip = new AudioClip { name = Path.GetFileNameWithoutExtension(path) };
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public bool isDone
        {
            // Done at once, unlike Unity, whose WWW loads in the background over several frames.
            get { return true; }
        }

        public float progress
        {
            get { return 1; }
        }

        public string error { get; private set; }

        public AudioClip GetAudioClip(bool threeD)
        {
            return _clip;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    /// <summary>
    /// Only used as a bound value's type here.
    /// </summary>
    public struct Color
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Values stay in memory; Save writes them to a file in the program's folder, read back at the
    /// next start. Each value is kept with its kind, so a Get of another kind finds no value.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> _values;

        static string FilePath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json"); }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                }
                return _values;
            }
        }

        static string Get(string key, string kind)
        {
            string stored;
            return Values.TryGetValue(key, out stored) && stored.StartsWith(kind) ? stored.Substring(kind.Length) : null;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value = Get(key, "int:");
            return value == null ? defaultValue : int.Parse(value, CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            string value = Get(key, "float:");
            return value == null ? defaultValue : float.Parse(value, CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, "string:") ?? defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = "int:" + value.ToString(CultureInfo.InvariantCulture);
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = "float:" + value.ToString("R", CultureInfo.InvariantCulture);
        }

        public static void SetString(string key, string value)
        {
            Values[key] = "string:" + value;
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        public static void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Console.WriteLine("Handheld: the device vibrates");
        }
    }
}
