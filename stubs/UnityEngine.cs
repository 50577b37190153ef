// Stand-in for the Unity engine, which can't be had here: only what Enemy, Moves, the example and
// the tests call. Engine.Frame does the engine's part of one frame.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return $"({x:F1}, {y:F1}, {z:F1})";
        }
    }

    public class GameObject
    {
        //场景中的所有物体
        internal static readonly List<GameObject> All = new List<GameObject>();

        private readonly List<Component> components = new List<Component>();

        public string name;

        public string tag = "Untagged";

        public Transform transform;

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            All.Add(this);
        }

        /// <summary>
        /// Only an active object is found, as in Unity.
        /// </summary>
        public static GameObject Find(string name)
        {
            return All.Find(o => o.name == name && o.activeSelf);
        }

        /// <summary>
        /// Adds the component and sends it Awake, as Unity does.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            component.Send("Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        internal void Send(string message)
        {
            foreach (Component component in components.ToArray())
            {
                component.Send(message);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Calls the method of that name, private ones included, as Unity's messages do.
        /// </summary>
        internal void Send(string message)
        {
            FindMethod(message)?.Invoke(this, null);
        }

        /// <summary>
        /// This script's method of that name with no parameters, private ones included; null if none.
        /// </summary>
        internal MethodInfo FindMethod(string name)
        {
            return GetType().GetMethod(name,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Runs this script's method of that name: its first step at once, the rest from Engine.Frame.
        /// </summary>
        public Coroutine StartCoroutine(string methodName)
        {
            Coroutine coroutine = new Coroutine(this, (IEnumerator)FindMethod(methodName).Invoke(this, null));
            coroutine.Step();
            return coroutine;
        }
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out float value) ? value : 0f;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// The upper bound is excluded, as in Unity's integer Range.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Coroutine
    {
        //等待继续的协程
        internal static readonly List<Coroutine> Waiting = new List<Coroutine>();

        private readonly MonoBehaviour owner;

        private readonly IEnumerator routine;

        private float resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                return;
            }
            resumeAt = Engine.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
            Waiting.Add(this);
        }

        /// <summary>
        /// Resumes the coroutines that are due. Those of an inactive object stop, as in Unity.
        /// </summary>
        internal static void ResumeDue()
        {
            foreach (Coroutine coroutine in Waiting.ToArray())
            {
                if (!coroutine.owner.gameObject.activeSelf)
                {
                    Waiting.Remove(coroutine);
                }
                else if (Engine.time >= coroutine.resumeAt)
                {
                    Waiting.Remove(coroutine);
                    coroutine.Step();
                }
            }
        }
    }

    /// <summary>
    /// The engine's frame loop, which Unity runs itself.
    /// </summary>
    public static class Engine
    {
        public static float time { get; private set; }

        public static float deltaTime { get; private set; }

        /// <summary>
        /// Advances time by step, sends Update to every active object, then resumes the due coroutines.
        /// </summary>
        public static void Frame(float step)
        {
            deltaTime = step;
            time += step;
            foreach (GameObject gameObject in GameObject.All.ToArray())
            {
                if (gameObject.activeSelf)
                {
                    gameObject.Send("Update");
                }
            }
            Coroutine.ResumeDue();
        }

        /// <summary>
        /// Empties the scene and resets the time, as loading a new scene does.
        /// </summary>
        public static void Clear()
        {
            GameObject.All.Clear();
            Coroutine.Waiting.Clear();
            time = 0f;
        }
    }
}
