// Stand-in for the Unity player loop, the host side of the engine stand-in: the scene list in
// build order, deferred loads, frames of 0.02 s, messages found by reflection, Invoke and
// coroutine timers in scaled time, and the printouts behind the Player's show and prefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public double due;
            public string method;
            public float rate;
            public IEnumerator routine;
        }

        /// <summary>
        /// Every frame lasts 0.02 s times Time.timeScale, where Unity's deltaTime follows real
        /// frame time; at timeScale 0 the clock, Invoke and WaitForSeconds all stand still.
        /// </summary>
        const float Frame = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static string pending;
        static bool building;
        internal static int loadedLevel;
        internal static double clock;
        public static bool quit;

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        // As in Unity, the load takes place when the current click or frame ends (Flush).
        internal static void Request(string name) => pending = name;

        internal static void Request(int index) => pending = scenes[index].name;

        public static void Load(string name)
        {
            Request(name);
            Flush();
        }

        public static void Flush()
        {
            if (pending == null)
                return;
            string name = pending;
            pending = null;
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0)
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            // Outgoing objects get OnDisable but never the OnDestroy that Unity sends on unload;
            // their Invoke calls and coroutines go with the timer list.
            foreach (GameObject g in Roots().Where(g => g.activeSelf))
                Activate(g, false);
            objects.Clear();
            timers.Clear();
            loadedLevel = index;
            building = true;
            scenes[index].build();
            building = false;
            Console.WriteLine("Scene " + name + " loaded");
            foreach (GameObject g in Roots().Where(g => g.activeSelf))
                Activate(g, true);
        }

        static List<GameObject> Roots() => objects.Where(g => g.transform.parent == null).ToList();

        // Awake (once) and OnEnable, or OnDisable, down the part of the tree that changes state.
        internal static void Activate(GameObject g, bool on)
        {
            if (building)
                return;
            if (!on)
                timers.RemoveAll(t => t.routine != null && t.owner.gameObject == g);
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (on && !m.awake)
                {
                    m.awake = true;
                    Send(m, "Awake");
                }
                if (m.enabled && m.awake)
                    Send(m, on ? "OnEnable" : "OnDisable");
            }
            foreach (Transform child in g.transform.children.ToList())
                if (child.gameObject.activeSelf)
                    Activate(child.gameObject, on);
        }

        public static void Step()
        {
            Time.deltaTime = Frame * Time.timeScale;
            MonoBehaviour[] live = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour m in live)
                if (!m.started && m.enabled && m.gameObject.activeInHierarchy)
                {
                    m.started = true;
                    Send(m, "Start");
                }
            foreach (MonoBehaviour m in live)
                if (m.started && m.enabled && m.gameObject.activeInHierarchy)
                    Send(m, "Update");
            clock += Time.deltaTime;
            foreach (Timer t in timers.ToList())
            {
                if (!timers.Contains(t) || clock < t.due - 1e-4)
                    continue;
                if (t.routine != null)
                    Resume(t);
                else
                {
                    if (t.rate < 0)
                        timers.Remove(t);
                    else
                        t.due += t.rate;
                    Send(t.owner, t.method);
                }
            }
            Flush();
        }

        internal static void Schedule(MonoBehaviour owner, string method, float time, float rate) =>
            timers.Add(new Timer { owner = owner, due = clock + time, method = method, rate = rate });

        internal static void Resume(Timer t)
        {
            bool more;
            try
            {
                more = t.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            timers.Remove(t);
            if (!more)
                return;
            // Any yielded value other than WaitForSeconds, a nested routine included, resumes on
            // the next frame, where Unity waits for a nested coroutine to finish.
            t.due = clock + (t.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            timers.Add(t);
        }

        // Sends a message to every script on the object, as a trigger or collision would.
        public static void Send(GameObject g, string message, object argument)
        {
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
                Send(m, message, argument);
            Flush();
        }

        internal static void Send(MonoBehaviour m, string message, params object[] arguments)
        {
            (Type, string) key = (m.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
                messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method != null)
                Call(m, method, arguments);
        }

        // An exception is printed as Unity's console would, and play goes on.
        public static void Call(object target, MethodInfo method, object[] arguments)
        {
            try
            {
                method.Invoke(target, arguments);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        static void Report(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n"
            + string.Join("\n", e.StackTrace.Split('\n').Where(line => !line.Contains("System.Reflection") && !line.Contains("InvokeStub"))));

        // Active objects first, so that each level's own FinalPosition is found.
        public static GameObject Find(string name) =>
            GameObject.Find(name) ?? objects.FirstOrDefault(g => g.name == name);

        public static string Show(GameObject g)
        {
            StringBuilder text = new StringBuilder();
            foreach (GameObject root in g == null ? Roots() : new List<GameObject> { g })
                Show(root, "", text);
            return text.ToString();
        }

        static void Show(GameObject g, string indent, StringBuilder text)
        {
            text.Append(indent + g.name + (g.activeSelf ? "" : " (inactive)"));
            if (g.tag != "Untagged")
                text.Append(" [" + g.tag + "]");
            text.Append(" at " + g.transform.position + " turned " + g.transform.eulerAngles);
            foreach (Component c in g.components.Skip(1))
                text.Append(" | " + c);
            text.AppendLine();
            foreach (Transform child in g.transform.children)
                Show(child.gameObject, indent + "  ", text);
        }

        public static string Prefs() => string.Concat(PlayerPrefs.values.Select(p => p.Key + " = " + p.Value + "\n"));
    }
}
