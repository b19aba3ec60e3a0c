// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): only the members that the scripts
// and the example call, plus Engine, the host side that loads a scene and runs its frames. No
// renderer, physics or sound output; a world position is the parent's position plus the local one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public class GameObject
    {
        public static readonly List<GameObject> All = new List<GameObject>();
        public string name;
        public readonly Transform transform;
        public bool activeSelf = true, kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            All.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) { activeSelf = value; }
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => All.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public static void DontDestroyOnLoad(GameObject target) { target.kept = true; }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition, localEulerAngles;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }
        public Vector3 position
        {
            // World position is the parent's position plus the local one, so unlike Unity, any
            // rotation or scale of a parent is ignored.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
        /// <summary>Turns the transform about the vertical axis only, so that it faces the point.</summary>
        public void LookAt(Vector3 point)
        {
            var d = point - position;
            // Unlike Unity's LookAt, which sets the full world rotation including pitch, this sets
            // only the local yaw and zeroes the other two angles.
            localEulerAngles = new Vector3(0, (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        readonly List<IEnumerator> routines = new List<IEnumerator>();

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add(routine);
        }
        internal void ResumeCoroutines()
        {
            foreach (var routine in routines.ToList())
            {
                if (routine.Current is WaitForSeconds wait && Time.time < wait.until) continue;
                if (!routine.MoveNext()) routines.Remove(routine);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float until;
        public WaitForSeconds(float seconds) { until = Time.time + seconds; }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Picks the first enabled Camera on an active object, unlike Unity, which looks for a
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main => GameObject.All.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        /// <summary>
        /// Only sets the flag, which nothing clears; Unity plays the clip and reports isPlaying
        /// false once it ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object>();
        public static int GetInt(string key) => saved.TryGetValue(key, out var value) && value is int i ? i : 0;
        public static float GetFloat(string key) => saved.TryGetValue(key, out var value) && value is float f ? f : 0;
        public static void SetInt(string key, int value) { saved[key] = value; }
        public static void SetFloat(string key, float value) { saved[key] = value; }
        /// <summary>
        /// Does nothing, so values live only in memory, whereas Unity writes them to disk.
        /// </summary>
        public static void Save() { }
        public static void DeleteAll() { saved.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Time
    {
        /// <summary>Scaled seconds since the start, as deltaTime adds them up frame by frame.</summary>
        public static float time, deltaTime, timeScale = 1;
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        /// <summary>The key that the host holds down for the current frame.</summary>
        public static KeyCode pressed;
        public static bool GetKeyDown(KeyCode key) => key == pressed;
    }

    public static class Application
    {
        /// <summary>The scene last asked for, -1 when none; the host reads it and loads that scene.</summary>
        public static int requestedLevel = -1;
        /// <summary>
        /// Only records the request; unlike Unity, no scene loads until the host calls its own
        /// Load.
        /// </summary>
        public static void LoadLevel(int index) { requestedLevel = index; }
    }

    /// <summary>Host side, not Unity's API: the engine's scene load and frame loop.</summary>
    public static class Engine
    {
        /// <summary>Drops the objects of the last scene, but those kept, builds the next, then runs its Awake and Start.</summary>
        public static void LoadScene(Action build)
        {
            GameObject.All.RemoveAll(g => !g.kept);
            Application.requestedLevel = -1;
            build();
            foreach (var script in Scripts()) Awake(script);
            foreach (var script in Scripts()) Begin(script);
        }

        /// <summary>One frame of the given length: Start where still due, Update, then the coroutines.</summary>
        public static void Frame(float step)
        {
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var script in Scripts()) Begin(script);
            foreach (var script in Scripts()) Call(script, "Update");
            foreach (var script in Scripts()) script.ResumeCoroutines();
            Input.pressed = KeyCode.None;
        }

        static List<MonoBehaviour> Scripts() => GameObject.All.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();

        static void Awake(MonoBehaviour script)
        {
            if (!script.awoken) { script.awoken = true; Call(script, "Awake"); }
        }

        static void Begin(MonoBehaviour script)
        {
            Awake(script);
            if (!script.started) { script.started = true; Call(script, "Start"); }
        }

        static void Call(MonoBehaviour script, string method) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component { }
}
