// Stand-in for the Unity engine (UnityEngine): objects, components, the frame loop, coroutines,
// Invoke, time, input, saved prefs and scene loading. It is not Unity; it runs the game's scripts
// the way Unity's player loop would, for the example and the tests.
using System;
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

        public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj);

        public static T FindObjectOfType<T>() where T : class =>
            Engine.objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();

    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GameObject gameObject => this;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable is sent, here or later in the frame loop, unlike Unity, which
            // calls Awake as soon as a component is added to an active object.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        internal virtual void Simulate(float deltaTime) { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            if (coroutine.Advance()) Engine.coroutines.Add(coroutine);
            return coroutine;
        }

        public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);

        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add((this, methodName, Engine.time + time));

        // Like Unity, finds the message on the script's own class or, private too, on a base class.
        internal object Send(string message, params object[] args)
        {
            for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                if (method != null) return method.Invoke(this, args);
            }
            return null;
        }
    }

    public class YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame = Engine.frame;

        // Runs to the next yield; false once the routine has ended.
        internal bool Advance()
        {
            if (!routine.MoveNext()) return false;
            // Any other yielded value, an AsyncOperation or a Coroutine included, resumes the
            // routine on the next frame. Unity would wait for the load or the inner coroutine to
            // finish.
            resumeAt = routine.Current is WaitForSeconds wait ? Engine.time + wait.seconds : 0;
            return true;
        }
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Every frame is 1/30 of a second of game time however long it takes to run, unlike Unity,
        /// where deltaTime follows the real frame length.
        /// </summary>
        public static float deltaTime => Engine.FrameTime * timeScale;
    }

    public enum KeyCode { None, Escape, L }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.heldKeys.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Logged.Add(message?.ToString());
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static void Quit() => Engine.Quitting = true;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Prefs are held in memory only, so nothing outlasts the process, unlike Unity, which
        /// saves them on the device; only ints are kept.
        /// </summary>
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    /// <summary>
    /// The host's side of the stand-in: scene builders, the frame loop, held keys and reset.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 30;
        public static readonly List<string> Logged = new List<string>();
        public static string Scene { get; private set; }
        public static bool Quitting { get; internal set; }
        internal static double time;
        internal static int frame;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        internal static string pendingScene;

        public static void AddScene(string name, Action build) => builders[name] = build;
        public static void Hold(KeyCode key) => heldKeys.Add(key);
        public static void Release(KeyCode key) => heldKeys.Remove(key);
        public static int Coroutines => coroutines.Count;

        public static void Reset()
        {
            objects.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); heldKeys.Clear();
            loads.Clear(); builders.Clear(); contacts.Clear(); Logged.Clear(); PlayerPrefs.ints.Clear();
            time = 0; Time.timeScale = 1; Quitting = false; Scene = null; pendingScene = null;
        }

        /// <summary>Loads a scene now, replacing every object; false if no builder has that name.</summary>
        public static bool Load(string name)
        {
            if (!builders.TryGetValue(name, out var build))
            {
                Debug.Log($"Scene '{name}' couldn't be loaded");
                return false;
            }
            objects.Clear(); coroutines.Clear(); invokes.Clear(); contacts.Clear(); loads.Clear();
            Scene = name;
            build();
            Debug.Log($"Scene '{name}' loaded");
            return true;
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime) && !Quitting; i++) Frame();
        }

        /// <summary>Runs frames until the condition holds; false if it did not within the time.</summary>
        public static bool RunUntil(Func<bool> condition, float seconds)
        {
            for (int i = 0; i < seconds / FrameTime && !Quitting; i++)
            {
                if (condition()) return true;
                Frame();
            }
            return condition();
        }

        static IEnumerable<MonoBehaviour> Live(bool started) => objects.ToList()
            .Where(o => !o.destroyed && o.activeInHierarchy)
            .SelectMany(o => o.components.ToList()).OfType<MonoBehaviour>()
            .Where(b => b.enabled && !b.destroyed && b.started == started);

        public static void Frame()
        {
            time += Time.deltaTime;
            frame++;
            foreach (var behaviour in Live(false))
            {
                behaviour.started = true;
                if (behaviour.Send("Start") is IEnumerator routine) behaviour.StartCoroutine(routine);
            }
            foreach (var behaviour in Live(true)) behaviour.Send("Update");
            // The physics step, and the trigger messages further down, come after Update and
            // coroutines here. Unity runs its physics step and trigger messages before Update.
            foreach (var component in objects.ToList().Where(o => o.activeInHierarchy).SelectMany(o => o.components.ToList()))
                component.Simulate(Time.deltaTime);
            foreach (var coroutine in coroutines.ToList())
            {
                if (coroutine.owner.destroyed || !coroutines.Contains(coroutine)) { coroutines.Remove(coroutine); continue; }
                if (coroutine.resumeAt > time || coroutine.frame == frame) continue;
                if (!coroutine.Advance()) coroutines.Remove(coroutine);
            }
            Triggers();
            foreach (var behaviour in Live(true)) behaviour.Send("LateUpdate");
            foreach (var due in invokes.Where(i => i.due <= time).ToList())
            {
                invokes.Remove(due);
                if (!due.owner.destroyed) due.owner.Send(due.method);
            }
            foreach (var obj in destroyQueue.ToList()) Remove(obj);
            destroyQueue.Clear();
            foreach (var load in loads.ToList())
            {
                if (load.progress < 0.9f) { load.progress = Math.Min(0.9f, load.progress + 0.3f); continue; }
                load.isDone = true;
                pendingScene = load.scene;
            }
            if (pendingScene != null)
            {
                var name = pendingScene;
                pendingScene = null;
                Load(name);
            }
        }

        static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            var gameObject = (GameObject)obj;
            foreach (var child in gameObject.transform.children.ToList()) Remove(child.gameObject);
            gameObject.transform.parent = null;
            foreach (var part in gameObject.components) part.destroyed = true;
            objects.Remove(gameObject);
        }

        // Trigger contacts: a collider's object position inside another's trigger box.
        static void Triggers()
        {
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].gameObject != colliders[j].gameObject && (colliders[i].Contains(colliders[j]) || colliders[j].Contains(colliders[i])))
                        now.Add((colliders[i], colliders[j]));
            foreach (var pair in now)
                Tell(pair, contacts.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in contacts.Where(p => !now.Contains(p) && colliders.Contains(p.Item1) && colliders.Contains(p.Item2)).ToList())
                Tell(pair, "OnTriggerExit");
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static void Tell((Collider a, Collider b) pair, string message)
        {
            foreach (var behaviour in pair.a.gameObject.components.OfType<MonoBehaviour>().ToList()) behaviour.Send(message, pair.b);
            foreach (var behaviour in pair.b.gameObject.components.OfType<MonoBehaviour>().ToList()) behaviour.Send(message, pair.a);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var load = new AsyncOperation { scene = sceneName };
            Engine.loads.Add(load);
            return load;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
}
