// A plain stand-in for the Unity engine, the host that runs the game's scripts. It holds only
// the members that src/ and example/ call; no renderer, no physics, no file store.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the Unity objects that the scripts use: Instantiate adds clones to a static scene
    /// list that Find searches, components reach their state through their owner, and the host sets
    /// or reads the static input, time, settings and level fields.
    /// </summary>
    public class Object
    {
        public string name;

        //copy a prefab into the current scene, tag and components with their field values
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var prefab = (GameObject)original;
            // Unlike Unity, the clone is active even when the prefab is not, and Awake does not
            // run on the copied components.
            var clone = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var component in prefab.components)
            {
                var copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            GameObject.scene.Add(clone);
            return clone;
        }

        //no native memory to release in the stand-in
        public static void Destroy(Object obj) { }
    }

    public class GameObject : Object
    {
        //the objects of the current scene; prefabs are not in it
        public static List<GameObject> scene = new List<GameObject>();

        public List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform = new Transform();

        public GameObject(string name) { this.name = name; }

        public static GameObject Find(string name)
        {
            return scene.Find(o => o.activeSelf && o.name == name);
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        //runs Awake, as Unity does
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Call(component, "Awake", null);
            return component;
        }

        //calls the method by name on each script of the object, private ones too
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no script has is skipped silently, whereas Unity logs an error by
            // default.
            foreach (var component in components.ToArray()) Call(component, methodName, value);
        }

        static void Call(Component component, string methodName, object value)
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component { }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 up { get { return new Vector2(0, 1); } }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static Vector2 operator *(Vector2 v, float d) { return new Vector2(v.x * d, v.y * d); }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public override string ToString() { return $"({x}, {y})"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() { return $"({x}, {y}, {z})"; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        /// <summary>
        /// Rect and pivot are ignored here, unlike Unity.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        //the sum of the forces added, so a jump can be seen
        public Vector2 force;
        public void AddForce(Vector2 value) { force = force + value; }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Input
    {
        //set by the host for the one frame after a press
        public static bool mouseButtonDown;
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept only in memory, unlike Unity, which saves them across runs.
        /// </summary>
        static Dictionary<string, float> floats = new Dictionary<string, float>();
        public static bool HasKey(string key) { return floats.ContainsKey(key); }
        public static float GetFloat(string key) { return floats.GetValueOrDefault(key); }
        public static void SetFloat(string key, float value) { floats[key] = value; }
    }

    public static class Application
    {
        //recorded for the host, which loads the scene after the frame and ends on quit
        public static string levelToLoad;
        public static bool quit;
        public static void LoadLevel(string name) { levelToLoad = name; }
        public static void Quit() { quit = true; }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        //upper bound excluded
        public static int Range(int min, int max) { return random.Next(min, max); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}
