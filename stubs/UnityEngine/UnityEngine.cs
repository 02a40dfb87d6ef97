// Stand-in for the Unity engine, which is a whole engine and is not rebuilt here: only the members
// that the game's scripts call, doing their work on a plain scene of objects, and the host's calls
// that clear the scene and play frames. No drawing, physics, collisions or sound output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// A deep copy of a GameObject with its components and children, put into the scene.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            // The copy keeps the source's name, where Unity adds (Clone); components are shallow
            // copies whose fields still point at the source's objects, where Unity remaps
            // references inside the copied hierarchy.
            GameObject copy = source.Copy(null);
            copy.transform.position = source.transform.position;
            copy.Enter();
            return copy;
        }

        /// <summary>
        /// Removes at once, so later code in the same frame no longer finds the object or
        /// component; Unity delays Destroy until the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Component component = obj as Component;
            if (component != null)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject gameObject = (GameObject)obj;
            gameObject.transform.parent = null;
            foreach (GameObject g in gameObject.Tree())
            {
                g.inScene = false;
                GameObject.scene.Remove(g);
            }
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool inScene;
        public string tag = "Untagged";
        public int layer;
        public Transform transform;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (inScene)
            {
                Enter();
            }
        }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour)
            {
                Engine.Send(component, "Awake");
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(g => g.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An unknown tag gives an empty array here, where Unity throws.
            return scene.Where(g => g.tag == tag).ToArray();
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree())).ToList();
        }

        internal void Enter()
        {
            foreach (GameObject g in Tree())
            {
                g.inScene = true;
                scene.Add(g);
                foreach (MonoBehaviour script in g.components.OfType<MonoBehaviour>().ToList())
                {
                    Engine.Send(script, "Awake");
                }
            }
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name, false) { tag = tag, layer = layer };
            copy.transform.rotation = transform.rotation;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            foreach (Component component in components)
            {
                Component c = (Component)component.Copy();
                c.gameObject = copy;
                copy.components.Add(c);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public Collider collider { get { return gameObject.collider; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal object Copy()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// Translation only: a child's position is its parent's plus its localPosition.
    /// </summary>
    public class Transform : Component
    {
        private Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>
        /// Setting it keeps the world position.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                position = world;
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(string methodName)
        {
            Engine.StartRoutine(this, methodName, (IEnumerator)Engine.Send(this, methodName));
        }

        /// <summary>
        /// Returns nothing, where Unity returns a Coroutine object.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, null, routine);
        }

        public void StopCoroutine(string methodName)
        {
            Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);
        }

        public void StopAllCoroutines()
        {
            Engine.routines.RemoveAll(r => r.owner == this);
        }
    }

    /// <summary>
    /// The host's side: clears the scene and plays frames, sending Awake, Start and Update and
    /// resuming coroutines.
    /// </summary>
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public int frame;
            public float until;
        }

        internal static List<Routine> routines = new List<Routine>();
        private static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static int frame;

        /// <summary>
        /// Empties the scene, sets the clock to 0 and seeds Random, so a scene plays the same each time.
        /// </summary>
        public static void Reset()
        {
            GameObject.scene.Clear();
            routines.Clear();
            started.Clear();
            frame = 0;
            Time.time = 0f;
            Random.generator = new System.Random(0);
        }

        /// <summary>
        /// Plays one frame of deltaTime seconds.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> scripts = GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => Live(s) && s.enabled && started.Add(s)))
            {
                Send(script, "Start");
            }
            foreach (MonoBehaviour script in scripts.Where(s => Live(s) && s.enabled))
            {
                // An exception thrown in any Update reaches the host and ends the frame here;
                // Unity logs it and goes on to the next script.
                Send(script, "Update");
            }
            foreach (Routine routine in routines.ToList())
            {
                if (routines.Contains(routine) && Live(routine.owner) && routine.frame < frame && Time.time >= routine.until)
                {
                    Resume(routine);
                }
            }
        }

        private static bool Live(Component component)
        {
            return component.gameObject.inScene && component.gameObject.components.Contains(component);
        }

        internal static object Send(Component component, string method)
        {
            MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return info == null ? null : info.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static void StartRoutine(MonoBehaviour owner, string name, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, name = name, body = body };
            routines.Add(routine);
            Resume(routine);
        }

        private static void Resume(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.frame = frame;
            routine.until = wait == null ? 0f : Time.time + wait.seconds;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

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

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Mathf
    {
        public static float Sin(float f) { return (float)Math.Sin(f); }
    }

    public static class Random
    {
        internal static System.Random generator = new System.Random(0);

        /// <summary>
        /// From min up to max, max left out.
        /// </summary>
        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>
    /// Loads the placeholder assets under Resources/ beside the program: a .prefab file lists one
    /// object a line (its path below the root, then its tag), every object a blank model; any other
    /// file is a sound.
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault();
            if (file == null)
            {
                return null;
            }
            if (Path.GetExtension(file) != ".prefab")
            {
                return new AudioClip { name = Path.GetFileName(path) };
            }
            GameObject root = new GameObject(Path.GetFileName(path), false);
            root.AddComponent<MeshRenderer>();
            foreach (string[] line in File.ReadAllLines(file).Select(l => l.Split(' ')))
            {
                string[] names = line[0].Split('/');
                Transform parent = root.transform;
                foreach (string name in names.Take(names.Length - 1))
                {
                    parent = parent.children.First(t => t.gameObject.name == name);
                }
                GameObject model = new GameObject(names.Last(), false);
                model.AddComponent<MeshRenderer>();
                model.transform.parent = parent;
                if (line.Length > 1)
                {
                    model.tag = line[1];
                }
            }
            return root;
        }
    }

    public enum RigidbodyConstraints { None, FreezeAll }
    public enum CollisionDetectionMode { Discrete, Continuous }
    public enum AudioRolloffMode { Logarithmic, Linear }

    public class Rigidbody : Component
    {
        public float drag;
        public float angularDrag;
        public bool useGravity = true;
        public bool isKinematic;
        public RigidbodyConstraints constraints;
        public CollisionDetectionMode collisionDetectionMode;

        /// <summary>
        /// Nothing to do: the stand-in has no physics.
        /// </summary>
        public void Sleep() { }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size;
        public Vector3 center;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Transform lightProbeAnchor;
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer { }

    public class Animation : Behaviour { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public AudioRolloffMode rolloffMode;
        public bool playOnAwake = true;
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop; in Unity it turns false by itself when a non-looping
        /// clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
