// Stand-in for the Unity engine: the members of UnityEngine that the game's scripts, the example
// program and the tests call, doing the engine's work in the plainest way. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeFieldAttribute : Attribute
    {
    }

    public class Object
    {
        internal virtual bool IsDestroyed { get { return false; } }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.IsDestroyed;
            bool bNull = ReferenceEquals(b, null) || b.IsDestroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Copies the original's object with its children and components. Public and
        /// [SerializeField] fields are copied; references inside the copied object point at the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copies = new Dictionary<Object, Object>();
            Engine.holdAwake++;
            var copy = GameObject.Copy(source, copies);
            Engine.holdAwake--;
            copy.name = source.name + "(Clone)";
            foreach (var pair in copies)
            {
                if (!(pair.Key is Component) || pair.Key is Transform) continue;
                for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!field.IsPublic && !field.IsDefined(typeof(SerializeFieldAttribute))) continue;
                        object value = field.GetValue(pair.Key);
                        if (value is Object reference && copies.TryGetValue(reference, out var mapped)) value = mapped;
                        field.SetValue(pair.Value, value);
                    }
                }
            }
            Engine.Awake(copy);
            return (T)copies[original];
        }

        /// <summary>
        /// Ends the object and its children at once and takes it out of its parent.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var gameObject = (GameObject)obj;
            if (gameObject.transform.parent != null) gameObject.transform.parent.children.Remove(gameObject.transform);
            Engine.roots.Remove(gameObject);
            gameObject.MarkDestroyed();
        }

        /// <summary>
        /// Keeps the object through scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            Engine.persistent.Add((GameObject)target);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public Transform transform { get; private set; }
        internal List<Component> components = new List<Component>();
        private bool destroyed;

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal override bool IsDestroyed { get { return destroyed; } }

        /// <summary>
        /// A new object stands at the root of the scene; typeof(RectTransform) among components gives
        /// it a RectTransform.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.gameObject = this;
            Engine.roots.Add(this);
        }

        /// <summary>
        /// Creates the component as the engine does, running its field initializers, or without a
        /// constructor where the class has no parameterless one; Awake follows on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            var component = (Component)(ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type));
            component.gameObject = this;
            components.Add(component);
            Engine.Awake(this);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var component in components)
            {
                if (component is T found) return found;
            }
            return null;
        }

        /// <summary>
        /// An inactive object and its children get no Awake, Start or Update; Awake comes when it is
        /// first active.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Awake(this);
        }

        internal static GameObject Copy(GameObject source, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? typeof(RectTransform) : typeof(Transform));
            copy.activeSelf = source.activeSelf;
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (var component in source.components)
            {
                copies[component] = copy.AddComponent(component.GetType());
            }
            foreach (var child in source.transform.children)
            {
                Copy(child.gameObject, copies).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            foreach (var child in transform.children) child.gameObject.MarkDestroyed();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        internal bool awoken;
        internal bool started;

        internal override bool IsDestroyed { get { return gameObject.IsDestroyed; } }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// The child goes last among the parent's children; a null parent puts it at the root. No
        /// positions are kept, so worldPositionStays changes nothing.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (this.parent != null) this.parent.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            this.parent = parent;
            if (parent != null) parent.children.Add(this);
            else Engine.roots.Add(gameObject);
            Engine.Awake(gameObject);
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Sprite : Object
    {
    }

    public struct Vector2
    {
        public float x;
        public float y;
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
        public static Vector3 zero { get { return new Vector3(); } }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;
        public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>
        /// The upper bound is exclusive.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return generator.Next(minInclusive, maxExclusive);
        }

        public static float value { get { return (float)generator.NextDouble(); } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public enum KeyCode
    {
        Tab
    }

    public static class Input
    {
        /// <summary>
        /// True in the frame after Engine.PressKey.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keysDown.Contains(key);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }
}
