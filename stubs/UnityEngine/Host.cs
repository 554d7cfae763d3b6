// Stand-in for the Unity engine: the host side, which loads scenes, runs frames and coroutines,
// clones and destroys objects and takes input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // Scene name to the code that builds it.
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static string PendingScene;
        private static readonly List<Routine> _routines = new List<Routine>();
        private static readonly List<(GameObject target, float left)> _delayed = new List<(GameObject, float)>();
        private static readonly List<GameObject> _destroyQueue = new List<GameObject>();
        private static readonly Dictionary<(Type, string), (MethodInfo method, bool takesArgument)> _messages = new Dictionary<(Type, string), (MethodInfo, bool)>();
        private static int _frame;

        public static bool Quit { get; internal set; }

        // Every object of the loaded scene, active or not, in the order they were made.
        public static IReadOnlyList<GameObject> SceneObjects
        {
            get { return Objects; }
        }

        public static IReadOnlyList<Component> Components(GameObject gameObject)
        {
            return gameObject._components;
        }

        // Clears the loaded scene, time, input and the quit flag, and reloads the prefs.
        public static void Reset()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            Unload();
            PlayerPrefs.Load();
            Input._held.Clear();
            Input._down.Clear();
            Input.mousePosition = Vector3.zero;
            Time.timeScale = 1;
            Quit = false;
        }

        public static void LoadScene(string name)
        {
            Unload();
            Scenes[name]();
        }

        public static void Press(KeyCode key)
        {
            Input._held.Add(key);
            Input._down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            Input._held.Remove(key);
        }

        public static void MoveMouse(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count && !Quit; i++)
            {
                RunFrame();
            }
        }

        private static void RunFrame()
        {
            _frame++;
            // Unlike Unity, where deltaTime follows real frame time and FixedUpdate runs as often
            // as elapsed time needs, every frame here lasts 0.02 s times timeScale and runs at
            // most one fixed step. So 50 frames make one scaled second. Inside FixedUpdate this
            // stub also reports the scaled deltaTime, where Unity reports fixedDeltaTime.
            Time.fixedDeltaTime = 0.02f;
            Time.deltaTime = 0.02f * Time.timeScale;
            if (Time.timeScale > 0)
            {
                StartPending();
                SendToStarted("FixedUpdate");
                Physics2D.Step();
            }
            StartPending();
            SendToStarted("Update");
            ResumeRoutines();
            foreach (Animator animator in Live<Animator>().ToArray())
            {
                animator.Advance();
            }
            for (int i = _delayed.Count - 1; i >= 0; i--)
            {
                float left = _delayed[i].left - Time.deltaTime;
                if (left <= 0)
                {
                    _destroyQueue.Add(_delayed[i].target);
                    _delayed.RemoveAt(i);
                }
                else
                {
                    _delayed[i] = (_delayed[i].target, left);
                }
            }
            FlushDestroys();
            if (PendingScene != null)
            {
                string name = PendingScene;
                PendingScene = null;
                LoadScene(name);
            }
            Input._down.Clear();
        }

        // Components of the given type on active objects; behaviours only when enabled.
        internal static IEnumerable<T> Live<T>() where T : Component
        {
            foreach (GameObject gameObject in Objects.ToArray())
            {
                if (gameObject._destroyed || !gameObject.activeInHierarchy)
                {
                    continue;
                }
                foreach (T component in gameObject._components.OfType<T>().ToArray())
                {
                    if (!(component is Behaviour behaviour) || behaviour.enabled)
                    {
                        yield return component;
                    }
                }
            }
        }

        // Starts the behaviours that have not started yet; the host calls it before a click, as
        // Unity handles clicks in a frame's update phase.
        public static void StartPending()
        {
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>().Where(b => !b._started).ToArray())
            {
                if (Listening(behaviour))
                {
                    behaviour._started = true;
                    Call(behaviour, "Start");
                }
            }
        }

        // The behaviours that had started when the phase began, while they stay enabled and active.
        private static void SendToStarted(string message)
        {
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>().Where(b => b._started).ToArray())
            {
                if (Listening(behaviour))
                {
                    Call(behaviour, message);
                }
            }
        }

        private static bool Listening(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.IsAlive && behaviour.gameObject.activeInHierarchy;
        }

        internal static void Awake(MonoBehaviour behaviour)
        {
            if (!behaviour._awoken)
            {
                behaviour._awoken = true;
                Call(behaviour, "Awake");
            }
        }

        // Calls a message found by name on any visibility; an exception is logged and play goes on.
        private static void Call(MonoBehaviour behaviour, string message, params object[] arguments)
        {
            Type type = behaviour.GetType();
            if (!_messages.TryGetValue((type, message), out (MethodInfo method, bool takesArgument) found))
            {
                MethodInfo lookedUp = type.GetMethod(message, AnyInstance);
                found = (lookedUp, lookedUp != null && lookedUp.GetParameters().Length > 0);
                _messages[(type, message)] = found;
            }
            if (found.method == null || !behaviour.IsAlive)
            {
                return;
            }
            try
            {
                // A message method that returns IEnumerator, such as a coroutine Start, only
                // builds its iterator here and never runs. Unity would start such a method as a
                // coroutine.
                found.method.Invoke(behaviour, found.takesArgument ? arguments : null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(type.Name + "." + message + ": " + e.InnerException);
            }
        }

        internal static void SendMessage(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour behaviour in target._components.OfType<MonoBehaviour>().ToArray())
            {
                if (Listening(behaviour))
                {
                    Call(behaviour, message, argument);
                }
            }
        }

        private class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Body;
            public object Wait;
            public int Frame;
            public float Waited;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Step(new Routine { Owner = owner, Body = body });
        }

        private static void Resume(Routine routine)
        {
            if (_routines.Remove(routine))
            {
                Step(routine);
            }
        }

        // Runs the routine to its next yield; an exception is logged and ends it.
        private static void Step(Routine routine)
        {
            try
            {
                if (!routine.Body.MoveNext() || !routine.Owner.IsAlive || !routine.Owner.gameObject.activeInHierarchy)
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(routine.Owner.GetType().Name + " coroutine: " + e);
                return;
            }
            routine.Wait = routine.Body.Current;
            routine.Frame = _frame;
            routine.Waited = 0;
            _routines.Add(routine);
        }

        internal static void StopRoutinesOfInactive()
        {
            _routines.RemoveAll(r => !r.Owner.IsAlive || !r.Owner.gameObject.activeInHierarchy);
        }

        private static void ResumeRoutines()
        {
            foreach (Routine routine in _routines.Where(r => r.Frame < _frame && !(r.Wait is WaitForEndOfFrame)).ToArray())
            {
                if (routine.Wait is WaitForSeconds seconds)
                {
                    routine.Waited += Time.deltaTime;
                    if (Time.deltaTime <= 0 || routine.Waited < seconds._seconds - 0.0001f)
                    {
                        continue;
                    }
                }
                Resume(routine);
            }
            foreach (Routine routine in _routines.Where(r => r.Wait is WaitForEndOfFrame).ToArray())
            {
                Resume(routine);
            }
        }

        internal static void Destroy(GameObject target, float delay)
        {
            if (delay > 0)
            {
                _delayed.Add((target, delay));
            }
            else
            {
                _destroyQueue.Add(target);
            }
        }

        private static void FlushDestroys()
        {
            while (_destroyQueue.Count > 0)
            {
                GameObject target = _destroyQueue[0];
                _destroyQueue.RemoveAt(0);
                if (!target._destroyed)
                {
                    DestroyNow(target);
                }
            }
        }

        private static void DestroyNow(GameObject target)
        {
            List<GameObject> all = new List<GameObject>();
            Collect(target, all);
            foreach (MonoBehaviour behaviour in all.SelectMany(o => o._components.OfType<MonoBehaviour>()).Where(b => b._awoken).ToArray())
            {
                Call(behaviour, "OnDestroy");
            }
            foreach (GameObject gameObject in all)
            {
                gameObject._destroyed = true;
                Objects.Remove(gameObject);
            }
            target.transform.parent = null;
            StopRoutinesOfInactive();
        }

        private static void Collect(GameObject gameObject, List<GameObject> all)
        {
            all.Add(gameObject);
            foreach (Transform child in gameObject.transform)
            {
                Collect(child.gameObject, all);
            }
        }

        private static void Unload()
        {
            foreach (GameObject root in Objects.Where(o => o.transform.parent == null).ToArray())
            {
                DestroyNow(root);
            }
            _routines.Clear();
            _delayed.Clear();
            _destroyQueue.Clear();
            PendingScene = null;
            Physics2D.Clear();
        }

        // Instantiate: clones the object with its children; references inside the copy point at the copy.
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject clone = CloneTree(original, null, map);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (KeyValuePair<object, object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            foreach (MonoBehaviour behaviour in clone.GetComponentsInChildren<MonoBehaviour>().ToArray())
            {
                Awake(behaviour);
            }
            return clone;
        }

        private static GameObject CloneTree(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy._activeSelf = original._activeSelf;
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component component in original._components.Where(c => !(c is Transform)))
            {
                Component componentCopy = (Component)Activator.CreateInstance(component.GetType());
                copy.Attach(componentCopy);
                map[component] = componentCopy;
            }
            foreach (Transform child in original.transform)
            {
                CloneTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        // Copies the public and [SerializeField] fields, as Unity's serializer does.
        private static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type type = from.GetType(); type != null && type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsInitOnly && (field.IsPublic || field.IsDefined(typeof(SerializeField), false)))
                    {
                        field.SetValue(to, CopyValue(field.GetValue(from), map));
                    }
                }
            }
        }

        private static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value is Object reference)
            {
                return map.TryGetValue(reference, out object mapped) ? mapped : reference;
            }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(CopyValue(item, map));
                }
                return copy;
            }
            Type type = value?.GetType();
            if (type != null && type.IsDefined(typeof(SerializableAttribute), false) && !type.IsPrimitive && !type.IsEnum && type != typeof(string))
            {
                object copy = Activator.CreateInstance(type);
                CopyFields(value, copy, map);
                return copy;
            }
            return value;
        }
    }
}
