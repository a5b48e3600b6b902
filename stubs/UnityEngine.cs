// Stand-in for the Unity engine: only the members that src/ calls, and what the host needs to build a
// scene and send it messages.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static float Distance(Vector3 a, Vector3 b) => System.Numerics.Vector3.Distance(new(a.x, a.y, a.z), new(b.x, b.y, b.z));
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Vector3 GetPoint(float distance) => new(origin.x + direction.x * distance,
            origin.y + direction.y * distance, origin.z + direction.z * distance);
    }

    public class Object
    {
        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
    }

    public class GameObject : Object
    {
        // The loaded objects, in the order they were made.
        public static readonly List<GameObject> loaded = new();
        public string tag;
        public Transform transform = new();
        public bool activeSelf { get; private set; } = true;
        internal bool kept;
        readonly List<Component> components = new();

        public GameObject() => loaded.Add(this);
        public static GameObject[] FindGameObjectsWithTag(string tag) => loaded.Where(g => g.tag == tag).ToArray();
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Calls the method of that name, private ones too, on each of the object's components.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components)
            {
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Transform { public Vector3 position; }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Rigidbody : Component
    {
        public void MovePosition(Vector3 position) => transform.position = position;
    }

    public class Collision { public GameObject gameObject; }

    public class Camera : Component
    {
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>();

        // The screen point is an offset in world units from the camera; the ray looks along +z.
        public Ray ScreenPointToRay(Vector3 point) => new() {
            origin = new(transform.position.x + point.x, transform.position.y + point.y, transform.position.z),
            direction = new(0, 0, 1) };
    }

    public static class Input { public static Vector3 mousePosition; }

    public static class Time { public static float timeScale = 1; }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    namespace SceneManagement
    {
        public static class SceneManager
        {
            // Unloads what DontDestroyOnLoad did not keep; the host builds the named scene again.
            public static void LoadScene(string sceneName)
            {
                Debug.Log("loaded scene " + sceneName);
                GameObject.loaded.RemoveAll(g => !g.kept);
            }
        }
    }
}
