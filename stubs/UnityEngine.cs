// Stand-in for the Unity engine (namespace UnityEngine): only the types and members that the
// game's scripts call, plus what the console host and the tests need to build scenes. It draws,
// plays and simulates nothing; Engine.cs runs the frame loop that Unity's player would run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        /// <summary>A copy of original and its components, at position, outside any parent.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                // Components are shallow copies, so a field pointing at an object inside the
                // original still points there, children are not copied and rotation is ignored;
                // Unity copies the whole hierarchy, remaps such references to the copy and applies
                // rotation.
                var clone = (Component)component.MemberwiseClone();
                if (clone is Behaviour behaviour) behaviour.awoken = behaviour.started = false;
                copy.Attach(clone);
            }
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            return copy;
        }

        /// <summary>Carried out at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj);

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object FindObjectOfType(Type type) => Engine.objects.Where(o => o.activeInHierarchy)
            .SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only sets the flag; Unity calls OnEnable or OnDisable at once, while here Awake and the
        /// first OnEnable wait for the frame loop, and OnDisable or later OnEnable calls never
        /// happen.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>Adding a RectTransform replaces the Transform, as on a UI object.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            if (component is Transform && transform != null) components.Remove(transform);
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is Transform t) transform = t;
        }

        /// <summary>Calls methodName, public or not, on every script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A script without a matching method is skipped silently; Unity by default logs an
            // error when no component receives the message.
            foreach (var script in GetComponents<MonoBehaviour>()) Engine.Call(script, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs routine up to its first yield now; it then resumes in the frame loop.</summary>
        public void StartCoroutine(System.Collections.IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class Transform : Component
    {
        Vector3 localPosition;
        readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 eulerAngles;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>Keeps the world position, so the child follows the parent from here on.</summary>
        public void SetParent(Transform newParent)
        {
            var world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        public Transform GetChild(int index) => children[index];
        public bool IsChildOf(Transform other) => this == other || (parent != null && parent.IsChildOf(other));
        /// <summary>
        /// Adds the angles to eulerAngles, which are never wrapped into 0–360; Unity composes the
        /// rotation in local space.
        /// </summary>
        public void Rotate(Vector3 eulers) => eulerAngles = eulerAngles + eulers;
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
    }

    public class RectTransform : Transform { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1f);
        public static Color white => new Color(1f, 1f, 1f, 1f);
    }

    public static class Time
    {
        public static float time => (float)Engine.time;
        public static float deltaTime => Engine.step;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine($"[{Time.time:0.00}] {message}");
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject { get; }
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true from here on; in Unity it turns false when the clip ends.
            isPlaying = true;
            Debug.Log($"sound: {name} plays {clip?.name}");
        }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public float time, length, speed = 1f;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public bool isPlaying { get; private set; }

        public AnimationState this[string name] => states[name];
        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { length = clip.length };
        /// <summary>
        /// Only sets isPlaying; no state's time advances, while Unity plays the default clip.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    /// <summary>Ints kept in memory; Save writes them as key=value lines to PlayerPrefs.txt in the
    /// working directory, which the first read of the next run loads.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> ints;

        public static IReadOnlyDictionary<string, int> All => ints ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => All.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            _ = All;
            ints[key] = value;
        }

        public static void Save() => File.WriteAllLines(FileName, All.Select(p => p.Key + "=" + p.Value));
        public static void DeleteAll() => ints = new Dictionary<string, int>();
    }
}
