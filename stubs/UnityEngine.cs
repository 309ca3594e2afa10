// Stand-in for the Unity engine, not the engine itself: the members of UnityEngine and its UI,
// SceneManagement, AI and Networking namespaces that the game's scripts call, and in Engine the
// engine's part that runs them (frames, Awake/Start/Update, Invoke, coroutines, scene loads).
// Nothing is rendered; there is no physics and no navigation mesh.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// This takes effect at once: the object leaves Engine.objects and its coroutines stop,
        /// whereas Unity destroys objects after the current Update loop. A destroyed component is
        /// only flagged and stays in its object's component list, unlike Unity, which removes it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                Engine.objects.Remove(gameObject);
                Engine.Stop(gameObject);
            }
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
            {
                Engine.Awake(this);
            }
            else
            {
                Engine.Stop(this);
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Unity calls Awake at once on a behaviour added to an active object. Here Awake comes
        /// only from Engine.Awake, on SetActive(true) or at the end of a scene load, and only for
        /// behaviours not yet awoken.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Calls the method of that name, private ones too, on each MonoBehaviour of the object.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                received |= Engine.Call(behaviour, methodName, value);
            }
            if (!received)
            {
                Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.CancelInvoke(this, methodName);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        public static void print(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public System.Numerics.Quaternion rotation = System.Numerics.Quaternion.Identity;

        /// <summary>
        /// Turns the forward axis (+Z) toward the target; a missing target leaves the rotation.
        /// </summary>
        public void LookAt(Transform target)
        {
            if (!target || target.position.Equals(position))
            {
                return;
            }
            System.Numerics.Vector3 direction = System.Numerics.Vector3.Normalize(target.position - position);
            rotation = System.Numerics.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(direction.X, direction.Z), -MathF.Asin(direction.Y), 0);
        }

        /// <summary>
        /// Rotates by the angles in degrees about the object's own axes.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            const float radians = MathF.PI / 180;
            rotation *= System.Numerics.Quaternion.CreateFromYawPitchRoll(yAngle * radians, xAngle * radians, zAngle * radians);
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

        public float magnitude => ((System.Numerics.Vector3)this).Length();

        public static implicit operator System.Numerics.Vector3(Vector3 v)
        {
            return new System.Numerics.Vector3(v.x, v.y, v.z);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.magnitude;
            return distance <= maxDistanceDelta || distance == 0 ? target : current + toTarget * (maxDistanceDelta / distance);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor,
        LinuxPlayer
    }

    public static class Application
    {
        /// <summary>
        /// This is fixed at LinuxPlayer, whereas Unity reports the platform the game actually runs
        /// on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }

        /// <summary>
        /// This only records and prints the URL, whereas Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url)
        {
            Engine.urls.Add(url);
            Console.WriteLine("open " + url);
        }

        /// <summary>
        /// This sets Engine.quit, which ends Engine.Run and the example's input loop, and prints a
        /// line. Unity instead closes the player, and ignores the call in the editor.
        /// </summary>
        public static void Quit()
        {
            Engine.quit = true;
            Console.WriteLine("quit");
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying;

        /// <summary>
        /// This only sets the flag, and nothing here clears it. In Unity the clip plays and
        /// isPlaying turns false when it ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Canvas : Behaviour
    {
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class HideInInspector : Attribute
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The engine's part. A frame advances Time by 0.02 s times timeScale, calls Start before a
    /// behaviour's first Update and Update while it and its object are active and enabled, then
    /// the due Invokes and coroutines; a scene load waits for the end of the frame and builds the
    /// scene with the builder registered under its name. Statics outlive loads.
    /// </summary>
    public static class Engine
    {
        public const float step = 0.02f;
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<string> urls = new List<string>();
        public static string scene;
        public static bool quit;
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(double at, MonoBehaviour owner, string method)> invokes = new List<(double, MonoBehaviour, string)>();
        static readonly List<Routine> routines = new List<Routine>();
        static double time;
        static int frame;
        static string next;
        static bool building;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double at;
            public int frame;
        }

        public static void Load(string name)
        {
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            next = null;
            scene = name;
            building = true;
            scenes[name]();
            building = false;
            objects.ToList().ForEach(Awake);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / step) && !quit; i++)
            {
                Frame();
            }
        }

        static void Frame()
        {
            frame++;
            Time.deltaTime = step * Time.timeScale;
            time += Time.deltaTime;
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            behaviours.ForEach(b => Begin(b));
            behaviours.Where(Begin).ToList().ForEach(b => Call(b, "Update"));
            for (var due = Due(); due.owner != null; due = Due())
            {
                invokes.Remove(due);
                if (due.owner.gameObject)
                {
                    Call(due.owner, due.method);
                }
            }
            foreach (Routine routine in routines.ToList())
            {
                if (routine.frame < frame && routine.at <= time + 1e-6 && routines.Contains(routine))
                {
                    Step(routine);
                }
            }
            if (next != null)
            {
                Load(next);
            }
        }

        static (double at, MonoBehaviour owner, string method) Due()
        {
            return invokes.Where(i => i.at <= time + 1e-6).OrderBy(i => i.at).FirstOrDefault();
        }

        static bool Begin(MonoBehaviour behaviour)
        {
            if (!behaviour.enabled || !behaviour.gameObject || !behaviour.gameObject.activeSelf)
            {
                return false;
            }
            if (!behaviour.started)
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            return true;
        }

        internal static void LoadScene(string name)
        {
            next = name;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add((time + delay, owner, method));
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == owner && i.method == method);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            bool more = false;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frame;
            routine.at = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        internal static void Stop(GameObject gameObject)
        {
            routines.RemoveAll(r => r.owner.gameObject == gameObject);
        }

        internal static void Awake(GameObject gameObject)
        {
            if (building || !gameObject.activeSelf)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
        }

        /// <summary>
        /// Calls a method found by name, as Unity does; what it throws is printed and the game
        /// goes on. False when the behaviour has no such method.
        /// </summary>
        internal static bool Call(MonoBehaviour behaviour, string method, object arg = null)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null)
            {
                return false;
            }
            try
            {
                info.Invoke(behaviour, info.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// Moves its transform each frame straight toward the destination at its speed.
    /// </summary>
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        void Update()
        {
            if (destination.HasValue)
            {
                transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed * Time.deltaTime);
            }
        }
    }
}

namespace UnityEngine.Networking
{
}
