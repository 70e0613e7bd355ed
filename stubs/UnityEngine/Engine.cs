// Stands in for the Unity engine so that the game's scripts build and run here: only the members
// that src/ and the start call, with no rendering, physics or button navigation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a null reference counts as false here, while Unity also treats a destroyed object
        /// as false.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        // Its own first, then its descendants', skipping inactive objects.
        public T[] GetComponentsInChildren<T>()
        {
            if (!gameObject.activeSelf)
            {
                return new T[0];
            }
            return gameObject.components.OfType<T>().Concat(transform.children.SelectMany(child => child.GetComponentsInChildren<T>())).ToArray();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) => Debug.Log(message);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                // Awake runs at once even on an inactive object, whereas Unity waits until the
                // object first becomes active.
                Host.Add(behaviour);
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 place;

        public Transform parent { get; private set; }

        // Setting it moves the children with it.
        public Vector3 position
        {
            get => place;
            set
            {
                Vector3 move = value - place;
                place = value;
                foreach (Transform child in children)
                {
                    child.position += move;
                }
            }
        }

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// The old parent keeps this transform in its children here, unlike Unity's SetParent,
        /// which removes it from there.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent = newParent;
            newParent.children.Add(this);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public override string ToString() => $"({x}, {y}, {z})";
    }

    // Unity's numbers; (KeyCode)10 is none of them.
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        Y = 121,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        JoystickButton0 = 330,
    }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>
        /// Both are settable fields here, but in Unity Application.loadedLevelName and isPlaying
        /// are read-only.
        /// </summary>
        public static string loadedLevelName = "";
        public static bool isPlaying = true;
    }

    public class Camera : Component
    {
        /// <summary>
        /// A field set by hand here, whereas Unity's Camera.main is read-only and found by the
        /// MainCamera tag.
        /// </summary>
        public static Camera main;
        public float aspect, orthographicSize;
    }

    public static class Mathf
    {
        public static float Max(float a, float b) => Math.Max(a, b);
    }

    public class Renderer : Component
    {
        Material own;
        public Material sharedMaterial;

        // While playing, the renderer's own copy of its shared material, made once and kept.
        public Material material => own ??= new Material { mainTexture = sharedMaterial.mainTexture, color = sharedMaterial.color };
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color;
    }

    public class Texture : Object
    {
    }

    public struct Color
    {
        public float r, g, b, a;
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action calls;

        public void AddListener(Action call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}
