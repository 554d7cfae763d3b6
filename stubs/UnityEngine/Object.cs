// Stand-in for the Unity engine: objects, game objects and components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private static int _nextId;
        internal readonly int _instanceId = ++_nextId;
        internal bool _destroyed;
        private string _name = "";

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        internal virtual bool IsAlive
        {
            get { return !_destroyed; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || !a.IsAlive;
            bool bNull = b is null || !b.IsAlive;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !(o is null) && o.IsAlive;
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return _instanceId;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return Host.Clone(original, position, rotation);
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            // Anything other than a GameObject is ignored here, unlike Unity, where Destroy also
            // removes components and assets.
            if (obj is GameObject gameObject)
            {
                Host.Destroy(gameObject, t);
            }
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            // The search runs over game objects only, so a component type T gives an empty array,
            // unlike Unity, which returns the live components of that type.
            return Host.Objects.Where(o => includeInactive || o.activeInHierarchy).OfType<T>().ToArray();
        }
    }

    public class ScriptableObject : Object
    {
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Host.Objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";

        public Transform transform { get; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            _activeSelf = value;
            if (!wasActive && activeInHierarchy)
            {
                foreach (MonoBehaviour behaviour in GetComponentsInChildren<MonoBehaviour>())
                {
                    Host.Awake(behaviour);
                }
            }
            else if (wasActive && !activeInHierarchy)
            {
                Host.StopRoutinesOfInactive();
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!_components.Any(c => require.type.IsInstanceOfType(c)))
                {
                    AddComponent(require.type);
                }
            }
            Component component = (Component)Activator.CreateInstance(type);
            Attach(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy)
            {
                Host.Awake(behaviour);
            }
            return component;
        }

        internal void Attach(Component component)
        {
            component._gameObject = this;
            _components.Add(component);
        }

        public T GetComponent<T>()
        {
            return _components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        internal IEnumerable<T> GetComponentsInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                yield break;
            }
            foreach (T found in _components.OfType<T>())
            {
                yield return found;
            }
            foreach (Transform child in transform)
            {
                foreach (T found in child.gameObject.GetComponentsInChildren<T>())
                {
                    yield return found;
                }
            }
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name exactly, unlike Unity, where a name containing '/' is
            // followed as a path through the hierarchy.
            return Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Host.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.Objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject
        {
            get { return _gameObject; }
        }

        public Transform transform
        {
            get { return _gameObject.transform; }
        }

        public override string name
        {
            get { return _gameObject.name; }
            set { _gameObject.name = value; }
        }

        public string tag
        {
            get { return _gameObject.tag; }
        }

        internal override bool IsAlive
        {
            get { return !_destroyed && !_gameObject._destroyed; }
        }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            return _gameObject.GetComponentInParent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return _gameObject.GetComponentInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken;
        internal bool _started;

        /// <summary>
        /// Returns nothing in this stub, unlike Unity, which returns a Coroutine that can be passed
        /// to StopCoroutine.
        /// </summary>
        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
            Host.StartCoroutine(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            System.Reflection.MethodInfo method = GetType().GetMethod(methodName, Host.AnyInstance);
            StartCoroutine((System.Collections.IEnumerator)method.Invoke(this, null));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float _seconds;

        public WaitForSeconds(float seconds)
        {
            _seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// Both bounds are dropped, unlike Unity, which keeps them in the attribute's min and max
        /// fields.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute
    {
    }
}
