// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): only the members that src/ calls, written
// from those calls, plus PlayerLoop, the host's scene registry and frame step. No rendering, physics or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object tests false, as Unity's do.
        public static implicit operator bool(Object exists) { return (object)exists != null && !exists.destroyed; }

        /// <summary>Destroys obj once t scaled seconds have run, at the earliest at the end of this frame.</summary>
        public static void Destroy(Object obj, float t = 0f) { PlayerLoop.Run(null, Later(obj, t)); }

        static IEnumerator Later(Object obj, float t)
        {
            yield return new WaitForSeconds(t);
            PlayerLoop.Remove(obj);
        }

        /// <summary>
        /// Only a GameObject can be copied here: passing a component fails the cast, whereas
        /// Unity's Instantiate copies the component's object and returns the copied component.
        /// </summary>
        public static Object Instantiate(Object original) { return ((GameObject)original).Clone(); }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) { Console.WriteLine(message); }

        /// <summary>Runs the IEnumerator method of that name up to its first yield, then on from frame to frame.</summary>
        public void StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            PlayerLoop.Run(this, (IEnumerator)method.Invoke(this, null));
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> parts = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";

        /// <summary>Joins the loaded scene, as a new object does in Unity.</summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)parts[0]; } }
        public bool activeSelf { get { return active; } }
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>()
        {
            foreach (Component part in parts)
            {
                if (part is T) return (T)(object)part;
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T part = new T();
            part.gameObject = this;
            parts.Add(part);
            return part;
        }

        public static GameObject Find(string name) { return PlayerLoop.objects.Find(o => o.active && o.name == name); }
        public static GameObject FindWithTag(string tag) { return PlayerLoop.objects.Find(o => o.active && o.tag == tag); }

        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name + "(Clone)") { tag = tag, active = active };
            copy.parts.Clear();
            // Each copied part keeps the original's started flag, so a copy of an object that has
            // already started gets no Start, whereas Unity runs Start for a clone's scripts.
            foreach (Component part in parts) copy.parts.Add(part.CopyTo(copy));
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        /// <summary>
        /// Angles are summed without wrapping, so they can go negative, as the -120 in the loading
        /// test does. Unity reports eulerAngles between 0 and 360, which would be 240 for that
        /// turn.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) { eulerAngles = eulerAngles + new Vector3(xAngle, yAngle, zAngle); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float left = Distance(current, target);
            return left <= maxDistanceDelta || left == 0 ? target : current + (target - current) * (maxDistanceDelta / left);
        }

        public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color yellow { get { return new Color(1f, 0.92f, 0.016f, 1f); } }
        public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
        public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
        public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>
        /// Every frame counts as exactly 1/60 of a second before scaling, whereas Unity measures
        /// the real time the last frame took.
        /// </summary>
        public static float deltaTime { get { return PlayerLoop.FrameStep * timeScale; } }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        /// <summary>An int from min up to max, max excluded.</summary>
        public static int Range(int min, int max) { return source.Next(min, max); }
    }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { Console.WriteLine("sphere " + color + " radius " + radius + " at " + center); }
    }

    public class AudioClip : Object { }

    /// <summary>There is no sound device here: an AudioSource only keeps its state and counts its one-shots.</summary>
    public class AudioSource : Component
    {
        public bool mute;
        public bool isPlaying { get; private set; }
        internal int oneShots;
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { oneShots++; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) ? (int)v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) ? (string)v : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void Save() { }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        /// <summary>The scene is switched at the end of the frame.</summary>
        public static void LoadLevel(string name) { PlayerLoop.pending = PlayerLoop.scenes.FindIndex(s => s.Key == name); }
        public static void LoadLevel(int index) { PlayerLoop.pending = index; }
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
        public static void Quit() { PlayerLoop.Quit = true; }
    }

    /// <summary>Walks its transform straight toward the destination; there is no path finding.</summary>
    public class NavMeshAgent : Component
    {
        public float speed;
        Vector3? destination;
        public void SetDestination(Vector3 target) { destination = target; }

        void Update()
        {
            if (destination.HasValue) transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed * Time.deltaTime);
        }
    }

    public class Animation : Component
    {
        internal string playing;
        /// <summary>
        /// The fade length is ignored and the new name takes over at once, whereas Unity blends
        /// from the old animation over fadeLength seconds.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) { playing = animation; }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    /// <summary>The host's side of the engine: the scenes in build order and the frame loop.</summary>
    public static class PlayerLoop
    {
        public const float FrameStep = 1f / 60f;
        public static bool Quit;
        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static int? pending;
        static List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wait;
        }

        public static string SceneName { get { return scenes[Application.loadedLevel].Key; } }

        public static void Register(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        /// <summary>Drops every object of the loaded scene and builds the scene at that build index.</summary>
        public static void Load(int index)
        {
            foreach (GameObject o in objects.ToArray()) Remove(o);
            routines.Clear();
            Application.loadedLevel = index;
            scenes[index].Value();
        }

        /// <summary>One frame: Start where due, the input (a click) if any, Update, coroutines and timed
        /// Destroys, then a LoadLevel asked for.</summary>
        public static void Step(Action input = null)
        {
            foreach (Component part in Parts())
            {
                if (!part.started && part.gameObject.active)
                {
                    part.started = true;
                    Send(part, "Start");
                }
            }
            if (input != null) input();
            foreach (Component part in Parts())
            {
                if (part.started) Send(part, "Update");
            }
            foreach (Routine routine in routines.ToArray())
            {
                // Here only a destroyed owner ends its routines, and switching the owner's object
                // off leaves them running. Unity stops a script's coroutines when its object is
                // deactivated.
                if (routine.owner != null && !routine.owner) routines.Remove(routine);
                else if ((routine.wait -= Time.deltaTime) <= 0) Next(routine);
            }
            if (pending.HasValue)
            {
                int index = pending.Value;
                pending = null;
                Load(index);
            }
        }

        /// <summary>Calls the method of that name, if it has one, on each part of each active object.</summary>
        public static void Send(string message)
        {
            foreach (Component part in Parts()) Send(part, message);
        }

        // A snapshot, so that objects made or switched off during the frame don't upset the loop.
        static List<Component> Parts()
        {
            List<Component> found = new List<Component>();
            foreach (GameObject o in objects.ToArray())
            {
                if (o.active) found.AddRange(o.parts);
            }
            return found;
        }

        static void Send(Component part, string message)
        {
            if (!part.gameObject.active || !part) return;
            MethodInfo method = part.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) method.Invoke(part, null);
        }

        internal static void Run(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Next(routine);
        }

        static void Next(Routine routine)
        {
            if (!routine.steps.MoveNext()) routines.Remove(routine);
            else routine.wait = routine.steps.Current is WaitForSeconds ? ((WaitForSeconds)routine.steps.Current).seconds : 0f;
        }

        internal static void Remove(Object obj)
        {
            obj.destroyed = true;
            GameObject o = obj as GameObject;
            if (o == null) return;
            objects.Remove(o);
            foreach (Component part in o.parts) part.destroyed = true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public float fillAmount;
        public Color color;
    }
}
