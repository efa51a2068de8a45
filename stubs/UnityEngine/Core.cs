// Stand-in for the Unity engine, which these machines lack: objects, components, messages,
// coroutines, invokes and the frame loop, with only the members that the game and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the part of Unity's object model and player loop that the host needs: objects,
    /// components, reflection-based messages, coroutines and repeating invokes, all run by Engine
    /// in 1/50 s frames of scaled time.
    /// </summary>
    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }

    public class Object
    {
        internal bool _destroyed;

        public virtual string name { get; set; }

        internal virtual bool dead => _destroyed;

        /// <summary>
        /// Destroy takes effect at once and works only on GameObjects. Unity defers destruction to
        /// the end of the frame and can also destroy a single component, which here throws an
        /// invalid cast.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = (GameObject)obj;
            go._destroyed = true;
            GameObject.all.Remove(go);
            foreach (Transform child in go.transform.children.ToArray())
                Destroy(child.gameObject);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool noA = (object)a == null || a.dead, noB = (object)b == null || b.dead;
            return noA || noB ? noA && noB : (object)a == b;
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal bool kept;
        private bool _active = true;
        private readonly List<Component> _components = new List<Component>();

        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeSelf => _active;

        public bool activeInHierarchy => _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// SetActive only flips the flag here, with none of the OnEnable or OnDisable calls that
        /// Unity makes.
        /// </summary>
        public void SetActive(bool value)
        {
            _active = value;
        }

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        /// <summary>
        /// Unity runs Awake inside AddComponent on an active object; here Awake waits for
        /// Engine.Awake.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            _components.Add(component);
            if (component is MonoBehaviour behaviour)
                MonoBehaviour.all.Add(behaviour);
            return component;
        }

        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            return found != null ? found : transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        public T GetComponentInParent<T>()
        {
            T found = GetComponent<T>();
            return found != null || transform.parent == null ? found : transform.parent.gameObject.GetComponentInParent<T>();
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in _components.OfType<MonoBehaviour>().ToArray())
                Engine.Call(behaviour, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        internal override bool dead => gameObject.dead;

        public override string name => gameObject.name;

        public string tag => gameObject.tag;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Transform : Component
    {
        private Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position;

        public Transform parent
        {
            get => _parent;
            // The old parent keeps this transform in its children list, unlike Unity, which moves
            // it to the new parent only.
            set
            {
                _parent = value;
                value?.children.Add(this);
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal static readonly List<MonoBehaviour> all = new List<MonoBehaviour>();
        internal bool awoken, started;

        // Runs to the first yield at once; the rest follows scaled time.
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke()
        {
            Engine.timers.RemoveAll(t => t.owner == this && t.method != null);
        }
    }

    // The player loop, driven by the host: Awake once a scene is built, then frames of 1/50 s.
    public static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string method;
            public float at, rate;
        }

        internal static readonly List<Timer> timers = new List<Timer>();

        internal static void Call(MonoBehaviour behaviour, string method, object value = null)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            info?.Invoke(behaviour, info.GetParameters().Length == 0 ? null : new[] { value });
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                timers.Add(new Timer { owner = owner, routine = routine, at = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f) });
        }

        public static void Awake()
        {
            foreach (MonoBehaviour behaviour in MonoBehaviour.all.ToArray())
            {
                if (behaviour != null && !behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
            }
        }

        public static void Frame()
        {
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.time += Time.deltaTime;
            MonoBehaviour.all.RemoveAll(b => b == null);
            MonoBehaviour[] running = MonoBehaviour.all.Where(b => b.enabled && b.gameObject.activeInHierarchy).ToArray();
            foreach (MonoBehaviour behaviour in running.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in running)
                Call(behaviour, "Update");
            foreach (Timer timer in timers.ToArray())
            {
                if (timer.owner == null)
                    timers.Remove(timer);
                else if (Time.time >= timer.at - 0.0001f && timers.Contains(timer))
                {
                    if (timer.routine != null)
                    {
                        timers.Remove(timer);
                        Resume(timer.owner, timer.routine);
                    }
                    else
                    {
                        timer.at += timer.rate;
                        Call(timer.owner, timer.method);
                    }
                }
            }
        }

        // A new start: every object goes, the kept ones too, and time begins again.
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.ToArray())
                Object.Destroy(go);
            MonoBehaviour.all.Clear();
            timers.Clear();
            Time.time = 0f;
            Time.timeScale = 1f;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("log: " + message);
        }
    }
}
