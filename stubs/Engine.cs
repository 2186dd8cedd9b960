// Stands in for the game engine (namespace UnityEngine), which is not part of this project: a plain
// scene of objects, components and transforms, with only the members that the adapter and the
// audio manager use, and Destroy, with which the engine's part ends a scene.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class Object {
        private bool _destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// Returns the first live component of that type among the objects created, or null.
        /// </summary>
        public static Object FindObjectOfType(Type type) {
            foreach (var gameObject in GameObject.Live) {
                var component = gameObject.GetComponent(type);
                if (component != null) {
                    return component;
                }
            }

            return null;
        }

        public static void Destroy(Object obj) {
            obj.OnDestroyed();
        }

        internal virtual void OnDestroyed() {
            _destroyed = true;
        }

        /// <summary>
        /// As in the engine, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b) {
            var aIsNull = ReferenceEquals(a, null) || a._destroyed;
            var bIsNull = ReferenceEquals(b, null) || b._destroyed;
            return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        public override bool Equals(object other) {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override string ToString() {
            return name + " (" + GetType().Name + ")";
        }
    }

    public class GameObject : Object {
        internal static readonly List<GameObject> Live = new List<GameObject>();
        private readonly List<Component> _components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Live.Add(this);
        }

        public Transform transform { get; private set; }

        public T AddComponent<T>() where T : Component, new() {
            var component = new T { gameObject = this };
            _components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component {
            return (T)GetComponent(typeof(T));
        }

        internal Component GetComponent(Type type) {
            return _components.Find(type.IsInstanceOfType);
        }

        /// <summary>
        /// Destroying an object destroys its components and its children, as in the engine.
        /// </summary>
        internal override void OnDestroyed() {
            base.OnDestroyed();
            Live.Remove(this);
            for (var i = 0; i < transform.childCount; i++) {
                transform.GetChild(i).gameObject.OnDestroyed();
            }

            _components.ForEach(component => component.OnDestroyed());
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }

        public Transform transform {
            get { return gameObject.transform; }
        }

        public override string name {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : Component {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component {
    }

    /// <summary>
    /// Keeps its parent and its children in order, so GetSiblingIndex and GetChild agree.
    /// </summary>
    public class Transform : Component {
        private readonly List<Transform> _children = new List<Transform>();
        private Transform _parent;

        public Vector3 position { get; set; }

        public Transform parent {
            get { return _parent; }
            set {
                if (_parent != null) {
                    _parent._children.Remove(this);
                }

                _parent = value;
                if (value != null) {
                    value._children.Add(this);
                }
            }
        }

        public int childCount {
            get { return _children.Count; }
        }

        public Transform GetChild(int index) {
            return _children[index];
        }

        public int GetSiblingIndex() {
            return _parent == null ? 0 : _parent._children.IndexOf(this);
        }
    }

    public struct Vector3 {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    /// <summary>
    /// Writes each message to the console with its level.
    /// </summary>
    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine("[Log] " + message);
        }

        public static void LogWarning(object message) {
            Console.WriteLine("[Warning] " + message);
        }

        public static void LogError(object message) {
            Console.WriteLine("[Error] " + message);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponentAttribute : Attribute {
        public RequireComponentAttribute(Type requiredComponent) {
        }
    }

    /// <summary>
    /// What a coroutine yields to wait for the end of the frame.
    /// </summary>
    public class WaitForEndOfFrame {
    }
}
