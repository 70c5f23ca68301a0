// Stand-in for the Unity engine: objects, components and the built-in components that the game
// uses, with Unity's rules for copying, destroying and comparing to null.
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

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) =>
            a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, map);
            foreach (var component in map.Values.OfType<Component>().Where(c => c is not Transform).ToList())
            {
                Remap(component, map);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var behaviour in map.Values.OfType<MonoBehaviour>().ToList())
            {
                // Only Awake is called, here and in AddComponent; Unity also calls OnEnable on an
                // active new component.
                Engine.Call(behaviour, "Awake");
            }
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            var copy = Instantiate(original, position, rotation);
            copy.transform.SetParent(parent);
            return copy;
        }

        // Takes effect at the end of the frame, or t seconds later.
        public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj, Time.time + t));

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = original.transform.position;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var component in original.components.Where(c => c is not Transform))
            {
                // MemberwiseClone copies every field, private ones included, and leaves lists and
                // arrays shared with the original, except arrays of Objects, which Remap replaces;
                // Unity copies only serialized fields and gives the copy its own arrays and lists.
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour) behaviour.started = false;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (var child in original.transform.children)
            {
                Copy(child.gameObject, map).transform.SetParent(copy.transform);
            }
            return copy;
        }

        // Points references that lead inside the copied object at the copies.
        static void Remap(Component component, Dictionary<Object, Object> map)
        {
            for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = field.GetValue(component);
                    if (value is Object obj && map.TryGetValue(obj, out var copy))
                    {
                        field.SetValue(component, copy);
                    }
                    else if (value is Object[] array)
                    {
                        var copies = (Object[])array.Clone();
                        for (int i = 0; i < copies.Length; i++)
                        {
                            if (copies[i] is not null && map.TryGetValue(copies[i], out var item)) copies[i] = item;
                        }
                        field.SetValue(component, copies);
                    }
                }
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        /// <summary>
        /// A tag that no live object has, or that was never defined, gives null, while Unity throws
        /// for an undefined tag; the first match in creation order wins.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t is not null; t = t.parent)
            {
                if (t.GetComponent<T>() is T found) return found;
            }
            return default;
        }

        public void SendMessage(string methodName) => Engine.Send(gameObject, methodName);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    // Children keep their offset to the parent; rotation is not inherited.
    public class Transform : Component
    {
        Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => localPosition;
            set
            {
                var delta = value - localPosition;
                localPosition = value;
                foreach (var child in children) child.position += delta;
            }
        }

        public Vector3 forward => rotation * Vector3.forward;

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public void Translate(Vector3 translation) => position += rotation * translation;

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    // Orthographic: orthographicSize is half the screen's height in world units.
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public int pixelWidth = 1600, pixelHeight = 1000;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float pixelsPerUnit = pixelHeight / (2 * orthographicSize);
            var d = p - transform.position;
            return new Vector3(d.x * pixelsPerUnit + pixelWidth / 2f, d.y * pixelsPerUnit + pixelHeight / 2f, d.z);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    // A circle: two colliders touch when their centres are closer than the sum of their radii.
    public class Collider2D : Component
    {
        public float radius = 0.5f;
    }

    public class AudioClip : Object
    {
    }

    // No sound device: playing records the clip that plays.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public AudioClip playing;

        public void Play() => playing = clip;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class SerializeField : System.Attribute
    {
    }

    public enum KeyCode
    {
        Mouse0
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
    }
}
