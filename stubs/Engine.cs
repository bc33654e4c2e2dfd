// Stand-in for the game engine (UnityEngine): not the engine, only the members the game's scripts
// call, plus the host side (Engine) that registers scenes in build order and runs frames.
// Positions are world positions: moving a parent does not carry its children.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.Active().SelectMany(g => g.components).OfType<T>().ToArray();

        /// <summary>
        /// Destruction takes effect at once here, dropping the object and its children from the
        /// scene; Unity delays destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject g)
            {
                g.SetActive(false);
                foreach (var d in g.Tree().ToList()) Engine.objects.Remove(d);
                g.transform.SetParent(null);
            }
            else if (obj is Component c) c.gameObject.components.Remove(c);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>Calls the method after time seconds of scaled game time, even if the object is deactivated.</summary>
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.clock + time));
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        /// <summary>Active objects only, this object's own components first.</summary>
        public T[] GetComponentsInChildren<T>() =>
            Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

        internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);

        /// <summary>
        /// Any tag is accepted, and a tag that no object has gives null; Unity throws for a tag
        /// that is not defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Active().FirstOrDefault(g => g.CompareTag(tag));

        /// <summary>Calls the named method, private or public, on each script of an active object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no script has is skipped silently here, whereas Unity's default
            // SendMessage logs an error when nothing receives the message.
            if (activeInHierarchy)
                foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, value);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        public Vector3 TransformDirection(Vector3 direction) =>
            Vector3.From(System.Numerics.Vector3.Transform(direction.N, rotation.q));

        public Vector3 InverseTransformPoint(Vector3 point) =>
            Vector3.From(System.Numerics.Vector3.Transform((point - position).N, System.Numerics.Quaternion.Inverse(rotation.q)));

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public static class Time
    {
        /// <summary>Global; survives scene loads.</summary>
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("  log: " + message);
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(string name) => Engine.next = Engine.scenes.FindIndex(s => s.name == name);
        public static void LoadLevel(int index) => Engine.next = index;
    }

    /// <summary>Saved values, kept in the file at path so that a later run sees them.</summary>
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.txt";

        static Dictionary<string, int> Load() => !File.Exists(path) ? new Dictionary<string, int>() :
            File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));

        public static int GetInt(string key) => Load().GetValueOrDefault(key);

        /// <summary>
        /// Each SetInt writes the file at once, whereas Unity keeps values in memory and writes
        /// them to disk on Save or on quitting.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            var prefs = Load();
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    /// <summary>The host: the scenes in build order with the code that builds each, and the frame loop.</summary>
    public static class Engine
    {
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static float clock;
        internal static int? next;

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        internal static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy);

        /// <summary>Loads the scene asked for since the last frame, then runs one frame of the given seconds.</summary>
        public static void Frame(float seconds = 0.1f)
        {
            if (next is int index)
            {
                next = null;
                objects = new List<GameObject>();
                invokes.Clear();
                Application.loadedLevel = index;
                scenes[index].build();
            }
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            // Awake runs on the first frame after a script is added, whereas Unity calls it as
            // soon as the script is created on an active object.
            foreach (var b in Behaviours().Where(b => !b.awoken && b.gameObject.activeInHierarchy)) { b.awoken = true; Call(b, "Awake"); }
            foreach (var b in Behaviours().Where(b => !b.started && b.gameObject.activeInHierarchy)) { b.started = true; Call(b, "Start"); }
            foreach (var b in Behaviours().Where(b => b.started && b.gameObject.activeInHierarchy)) Call(b, "Update");
            foreach (var i in invokes.Where(i => i.at <= clock).ToList())
            {
                invokes.Remove(i);
                if (objects.Contains(i.target.gameObject)) Call(i.target, i.method);
            }
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        /// <summary>Calls a message by name, with or without its one parameter; an exception is logged and the loop goes on.</summary>
        internal static void Call(MonoBehaviour target, string method, object arg = null)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + " in " + target.GetType().Name + "." + method + ": " + e.InnerException.Message);
            }
        }
    }
}
