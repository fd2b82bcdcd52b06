// stand-in for the unity engine, which these machines don't have: only the members the scripts call,
// and the frame loop, scene loads and input that the host (example/) drives. no rendering, physics or sound.
using System;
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
        /// Unity defers destruction to the end of the frame; here the object is flagged and dropped
        /// from the scene list at once, so later code in the same frame no longer finds it.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            if (obj != null)
            {
                obj.destroyed = true;
                PlayerLoop.objects.Remove(obj);
            }
        }

        public static void Destroy(GameObject obj, float t) //after t seconds of frames
        {
            PlayerLoop.timed.Add((obj, PlayerLoop.frameCount + (int)Math.Round(t / PlayerLoop.frameTime)));
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.kept = true;
        }

        /// <summary>
        /// Unlike Unity, which copies the original's components and children, this gives a new
        /// empty object that keeps only the name with (Clone), the tag and the given pose.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Component //on active objects only
        {
            return PlayerLoop.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag;
        public Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;
        public bool destroyed; //so the host shows it no more
        internal bool kept; //kept by DontDestroyOnLoad
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            PlayerLoop.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName, object value) //calls that method, public or private, on each script
        {
            foreach (var component in components.ToArray())
            {
                component.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal void Call(string methodName, params object[] args)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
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
    }

    public struct Quaternion
    {
    }

    /// <summary>
    /// No gravity and no movement here: velocity changes only through AddForce or direct writes,
    /// and position never follows it, unlike a Unity body.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force) //mass 1, over one fixed step
        {
            velocity.x += force.x * PlayerLoop.frameTime;
            velocity.y += force.y * PlayerLoop.frameTime;
        }
    }

    public class Collider2D : Component
    {
    }

    public class AudioSource : Component
    {
        public void Play() //no sound here: says what plays
        {
            Console.WriteLine("(" + gameObject.name + " plays its sound)");
        }
    }

    public static class Input
    {
        public static Vector3 acceleration; //the phone's tilt, set by the host
        public static bool tap; //a touch this frame, set by the host

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && tap;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Application
    {
        /// <summary>
        /// A writable field here, where Unity's persistentDataPath is a read-only property.
        /// </summary>
        public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SuperBall")).FullName;
    }

    public static class PlayerLoop
    {
        public const float frameTime = 0.02f; //one frame, also the physics step
        internal static int frameCount;
        internal static List<GameObject> objects = new List<GameObject>(); //the loaded scene's objects
        internal static List<(GameObject obj, int frame)> timed = new List<(GameObject, int)>(); //destroys waiting for their frame

        public static void Frame(Action events = null) //one frame; events are the host's contacts and clicks
        {
            var scripts = Object.FindObjectsOfType<MonoBehaviour>(); //those activated during the frame wait for the next
            foreach (var script in scripts.Where(s => Runs(s) && !s.awoken))
            {
                script.awoken = true;
                script.Call("Awake");
            }
            foreach (var script in scripts.Where(s => Runs(s) && !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            events?.Invoke();
            foreach (var script in scripts.Where(Runs))
            {
                script.Call("Update");
            }
            frameCount++;
            foreach (var t in timed.Where(t => t.frame <= frameCount).ToList())
            {
                timed.Remove(t);
                Object.Destroy(t.obj);
            }
            Input.tap = false;
        }

        static bool Runs(MonoBehaviour script)
        {
            return !script.gameObject.destroyed && script.gameObject.activeSelf;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string sceneName; //the loaded scene
        public static Action<string> build; //the host builds the named scene

        /// <summary>
        /// Unity completes a LoadScene on the next frame; here the old objects go and the new scene
        /// is built before this call returns.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (var o in PlayerLoop.objects.Where(o => !o.kept).ToList())
            {
                Object.Destroy(o);
            }
            SceneManager.sceneName = sceneName;
            build(sceneName);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
