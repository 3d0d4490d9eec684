// A plain stand-in for the Unity engine: only what src/Assets and the start use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2 { public float x, y; }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    /// <summary>
    /// The arguments are dropped here, unlike Unity, whose Quaternion keeps its four components.
    /// </summary>
    public struct Quaternion { public Quaternion(float x, float y, float z, float w) { } }

    public enum ForceMode { Force, VelocityChange }

    public class Object
    {
        public Object() => Engine.objects.Add(this);
        public static T FindObjectOfType<T>() => Engine.objects.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Only the tag and position are copied here, while Unity clones the whole object with its
        /// components and rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => new GameObject { tag = original.tag, transform = new Transform { position = position } };
    }

    public class GameObject : Object
    {
        public string tag;
        public Transform transform;
        public bool activeSelf = true;
        public void SetActive(bool value) => activeSelf = value;
    }

    public class Component : Object
    {
        public Transform transform;
        public string tag;
    }

    public class Transform : Component { public Vector3 position, eulerAngles; }

    public class Collider : Component { }

    public class Collision { public Collider collider; }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
        /// <summary>
        /// Mass and drag are ignored here, so Force adds the force times deltaTime to velocity,
        /// while Unity divides by mass and applies drag.
        /// </summary>
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => velocity += new Vector3(x, y, z) * (mode == ForceMode.Force ? Time.deltaTime : 1);
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public static class Time { public static float deltaTime = 0.02f, time; }

    public static class Debug { public static void Log(object message) => Console.Error.WriteLine(message); }

    public static class Screen { public static int width = 1080; }

    public static class Random { public static float Range(float min, float max) => min + (max - min) * System.Random.Shared.NextSingle(); }

    public struct Touch { public Vector2 position; }

    public static class Input
    {
        public static List<Touch> touches = new();
        public static HashSet<string> keys = new();
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKey(string name) => keys.Contains(name);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory, unlike Unity, which saves PlayerPrefs between sessions.
        /// </summary>
        static Dictionary<string, int> ints = new();
        public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Engine
    {
        public static List<Object> objects = new();
        public static List<(MonoBehaviour target, string methodName, float time)> invokes = new();

        public static void Send(object target, string message, params object[] args) =>
            target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);

        public static void SendAll(string message)
        {
            foreach (var behaviour in objects.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
                Send(behaviour, message);
        }

        public static void Step()
        {
            SendAll("FixedUpdate");
            foreach (var body in objects.OfType<Rigidbody>())
                body.transform.position += body.velocity * Time.deltaTime;
            SendAll("Update");
            Time.time += Time.deltaTime;
            foreach (var invoke in invokes.Where(i => i.time <= Time.time + Time.deltaTime / 2).ToList())
            {
                invokes.Remove(invoke);
                Send(invoke.target, invoke.methodName);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public int buildIndex; }

    public static class SceneManager
    {
        public static string[] buildList;
        public static Action<string> layOut;
        static Scene active;

        public static Scene GetActiveScene() => active;
        public static void LoadScene(string name) => LoadScene(Array.IndexOf(buildList, name));

        /// <summary>
        /// The scene is built and started at once here, while Unity's LoadScene completes in the
        /// next frame.
        /// </summary>
        public static void LoadScene(int buildIndex)
        {
            active.buildIndex = buildIndex;
            Engine.objects.Clear();
            Engine.invokes.Clear();
            layOut(buildList[buildIndex]);
            Engine.SendAll("Start");
        }
    }
}
