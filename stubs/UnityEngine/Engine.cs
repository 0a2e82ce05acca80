// Stands in for the Unity engine's player loop: the build list and scene loads, the messages sent
// to scripts (Awake, Start, Update), Invoke and coroutines on scaled time, keys, and the console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        class Timer
        {
            public MonoBehaviour target;
            public string method;
            public IEnumerator routine;
            public float due;
        }
        public static (string name, Action build)[] buildList;
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> kept = new List<GameObject>();
        static List<Timer> timers = new List<Timer>();
        static float time;
        internal static int loadNext = -1;
        internal static AsyncOperation loading;
        /// <summary>
        /// The key that is down, and up, during the next frame.
        /// </summary>
        public static KeyCode? key;
        public static bool quit;

        /// <summary>
        /// A new run: reads PlayerPrefs and loads the given build index.
        /// </summary>
        public static void Start((string name, Action build)[] scenes, int level)
        {
            buildList = scenes;
            objects.Clear();
            kept.Clear();
            timers.Clear();
            time = 0;
            key = null;
            loadNext = -1;
            loading = null;
            quit = false;
            Time.timeScale = 1;
            AudioListener.pause = false;
            PlayerPrefs.Load();
            Load(level);
        }

        /// <summary>
        /// One frame. input, such as a click or a contact, comes after Start and before Update.
        /// </summary>
        public static void Frame(float step, Action input = null)
        {
            Time.deltaTime = step * Time.timeScale;
            time += Time.deltaTime;
            // Scripts on an object that was just shown or added get Awake only here, at the start
            // of the next frame. Unity sends Awake during SetActive(true) or AddComponent itself.
            Wake();
            foreach (MonoBehaviour m in Scripts())
            {
                if (m.enabled && !m.started && Live(m))
                {
                    m.started = true;
                    Send(m, "Start");
                }
            }
            input?.Invoke();
            foreach (MonoBehaviour m in Scripts())
            {
                if (m.enabled && m.started && Live(m)) Send(m, "Update");
            }
            foreach (Timer t in timers.ToArray())
            {
                if (t.due <= time && timers.Remove(t)) Run(t);
            }
            key = null;
            if (loadNext >= 0)
            {
                int level = loadNext;
                loadNext = -1;
                Load(level);
            }
        }

        /// <summary>
        /// Sends a message to a script, found by name as the engine finds it; an exception is logged.
        /// </summary>
        public static void Send(MonoBehaviour m, string method, params object[] args)
        {
            Call(m, m.GetType().GetMethod(method, Any), args);
        }

        public static void Call(MonoBehaviour m, MethodInfo info, object[] args)
        {
            if (info == null) return;
            try
            {
                info.Invoke(m, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + m.GetType().Name + "." + info.Name);
            }
        }

        internal static void Invoke(MonoBehaviour m, string method, float delay)
        {
            if (m.GetType().GetMethod(method, Any) == null)
            {
                Debug.LogError("Trying to Invoke method: " + m.GetType().Name + "." + method + " couldn't be called.");
                return;
            }
            timers.Add(new Timer { target = m, method = method, due = time + delay });
        }

        internal static void StartCoroutine(MonoBehaviour m, string method)
        {
            Run(new Timer { target = m, routine = (IEnumerator)m.GetType().GetMethod(method, Any).Invoke(m, null) });
        }

        internal static void Destroy(GameObject target)
        {
            kept.Remove(target);
            Remove(o => Within(o, target));
        }

        static void Load(int level)
        {
            Remove(o => !kept.Exists(k => Within(o, k)));
            Application.loadedLevel = level;
            buildList[level].build();
            Wake();
            if (loading != null)
            {
                // Progress jumps straight to 1 once the load is done, where Unity raises it step
                // by step while loading over several frames.
                loading.progress = 1;
                loading.isDone = true;
                loading = null;
            }
        }

        static void Wake()
        {
            foreach (MonoBehaviour m in Scripts())
            {
                if (!m.awoken)
                {
                    m.awoken = true;
                    Send(m, "Awake");
                }
            }
        }

        static void Run(Timer t)
        {
            if (t.routine == null)
            {
                Send(t.target, t.method);
                return;
            }
            try
            {
                if (!t.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.LogError(e.GetType().Name + ": " + e.Message + " in " + t.target.GetType().Name);
                return;
            }
            WaitForSeconds wait = t.routine.Current as WaitForSeconds;
            t.due = time + (wait == null ? 0 : wait.seconds);
            timers.Add(t);
        }

        static void Remove(Predicate<GameObject> match)
        {
            objects.RemoveAll(match);
            // Only destroyed objects lose their timers. In this stub a coroutine on an object that
            // is merely deactivated keeps running, while Unity stops it.
            timers.RemoveAll(t => !objects.Contains(t.target.gameObject));
        }

        static bool Within(GameObject o, GameObject root)
        {
            for (Transform t = o.transform; t != null; t = t.parent)
            {
                if (t.gameObject == root) return true;
            }
            return false;
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Live(MonoBehaviour m)
        {
            return m.gameObject.activeInHierarchy && objects.Contains(m.gameObject);
        }
    }

    public static class Debug
    {
        static string last;
        static int repeats;
        /// <summary>
        /// Writes a line to standard output; a line repeated frame after frame shows once, then its
        /// count, as the console's Collapse does.
        /// </summary>
        public static void Log(object message)
        {
            string line = "" + message;
            if (line == last)
            {
                repeats++;
                return;
            }
            Flush();
            Console.WriteLine(last = line);
        }
        public static void LogError(object message)
        {
            Log("Error: " + message);
        }
        internal static void Flush()
        {
            if (repeats > 0) Console.WriteLine("  (" + (repeats + 1) + " times)");
            repeats = 0;
            last = null;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index)
        {
            Engine.loadNext = index;
        }
        public static void LoadLevel(string name)
        {
            int index = Array.FindIndex(Engine.buildList, s => s.name == name);
            if (index < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            else LoadLevel(index);
        }
        public static AsyncOperation LoadLevelAsync(int index)
        {
            LoadLevel(index);
            return Engine.loading = new AsyncOperation();
        }
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }
        /// <summary>
        /// Saves PlayerPrefs, as the engine does on quitting, and ends the run.
        /// </summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            Debug.Log("Application.Quit");
            Engine.quit = true;
        }
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        /// <summary>
        /// Down and up are both true in the single frame in which Engine.key is set. Unity reports
        /// them in the separate frames when the key goes down and comes up.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.key == key;
        }
        public static bool GetKeyUp(KeyCode key)
        {
            return Engine.key == key;
        }
    }
}
