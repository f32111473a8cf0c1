// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts and the
// host program call. No rendering, no physics, no input: objects, components, a simulated frame
// loop (Start, Update, Invoke, coroutines), in-memory PlayerPrefs and the player's log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public static List<GameObject> all = new List<GameObject>();
        public List<Component> components = new List<Component>();
        public string name;
        public Transform transform;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes; OnEnable and OnDisable are not called, unlike Unity.
            active = value;
        }

        /// <summary>
        /// As in the engine, an inactive object (or one under an inactive parent) is not found.
        /// </summary>
        public static GameObject Find(string name)
        {
            return all.Find(g => g.name == name && g.activeInHierarchy);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;

        public void SetParent(Transform parent)
        {
            // Only the parent is stored: positions stay separate and the parent keeps no child
            // list, unlike Unity, where a child moves with its parent.
            this.parent = parent;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, methodName, Engine.time + time);
        }

        /// <summary>
        /// Starts even on an inactive object, unlike Unity, which refuses there; and deactivating
        /// an object later does not stop its coroutines here, as it would in Unity.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Advance(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Engine.Method(this, methodName).Invoke(this, null));
        }
    }

    /// <summary>
    /// The frame loop that the engine runs: the host calls Frame() once a frame.
    /// </summary>
    public static class Engine
    {
        public const double step = 1.0 / 60;
        public static int frames;
        public static double time { get { return frames * step; } }
        static List<Tuple<double, MonoBehaviour, string, IEnumerator>> pending = new List<Tuple<double, MonoBehaviour, string, IEnumerator>>();

        public static void Frame()
        {
            // Only Start and Update are called, unlike Unity, which also calls Awake, OnEnable and
            // LateUpdate; and there is no per-behaviour enabled flag.
            List<MonoBehaviour> behaviours = GameObject.all.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in behaviours)
            {
                Call(b, "Update");
            }
            frames++;
            foreach (var due in pending.Where(p => p.Item1 <= time + 1e-6).ToList())
            {
                pending.Remove(due);
                if (due.Item4 != null)
                {
                    Advance(due.Item2, due.Item4);
                }
                else
                {
                    Call(due.Item2, due.Item3);
                }
            }
        }

        public static MethodInfo Method(MonoBehaviour b, string name)
        {
            return b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        }

        public static void Schedule(MonoBehaviour b, string methodName, double at)
        {
            pending.Add(Tuple.Create(at, b, methodName, (IEnumerator)null));
        }

        static void Call(MonoBehaviour b, string name)
        {
            MethodInfo method = Method(b, name);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        /// <summary>
        /// Runs a coroutine to its next yield; an exception in it is logged and the caller goes on.
        /// </summary>
        public static void Advance(MonoBehaviour b, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                {
                    WaitForSeconds wait = routine.Current as WaitForSeconds;
                    // Any yield but WaitForSeconds, a nested IEnumerator included, resumes one
                    // step later, unlike Unity, which waits for a nested routine to finish.
                    pending.Add(Tuple.Create(time + (wait == null ? step : wait.seconds), b, (string)null, routine));
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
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

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString()
        {
            return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    /// <summary>
    /// Keeps the Euler angles it was made from.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(Vector3 euler)
        {
            // The angles are kept as given, unlike Unity, which reads them back normalised, so -90
            // stays -90 here where Unity gives 270.
            return new Quaternion { eulerAngles = euler };
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return Euler(new Vector3(x, y, z));
        }

        public override string ToString()
        {
            return eulerAngles.ToString();
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a);
        }
    }

    /// <summary>
    /// A blank placeholder: the name of the art it stands for.
    /// </summary>
    public class Sprite
    {
        public string name;

        public override string ToString()
        {
            return name;
        }
    }

    public class RuntimeAnimatorController
    {
        public string name;

        public override string ToString()
        {
            return name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color32 color = new Color32(255, 255, 255, 255);
    }

    public class Animator : Component
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// Here isPlaying is a writable field that stays true until Stop, unlike Unity, where it is
        /// read-only and goes false when the clip ends.
        /// </summary>
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    /// <summary>
    /// Kept in memory for the life of the process.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return prefs.TryGetValue(key, out object value) && value is int ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static string GetString(string key, string defaultValue)
        {
            return prefs.TryGetValue(key, out object value) && value is string ? (string)value : defaultValue;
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

    /// <summary>
    /// The player's log goes to standard error.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine("Exception: " + exception);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>
        /// An integer from min up to max, max left out.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public class TextAsset
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>
        /// Loads Resources/PATH.* beside the program, or null.
        /// </summary>
        public static T Load<T>(string path) where T : TextAsset, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : new T { text = File.ReadAllText(file) };
        }
    }
}
