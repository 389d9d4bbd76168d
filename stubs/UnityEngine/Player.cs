// Stand-in for the Unity player loop: the levels, the frame (Start, FixedUpdate, Update,
// coroutines, animation, OnGUI, level load), and Time, Screen, Input, Application and Debug.
// The host program (example/) registers the levels and advances the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        public const float fixedStep = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
        static readonly Dictionary<int, System.Action> levels = new Dictionary<int, System.Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();
        static int pendingLevel = -1;
        internal static double time;
        static double fixedTime;
        internal static float frameDelta;
        internal static bool inFixedUpdate;
        internal static Vector2? tap;
        static Vector2? nextTap;

        /// <summary>Script exceptions caught so far, as Unity logs them and goes on.</summary>
        public static int errorCount { get; internal set; }
        public static int loadedLevel { get; private set; } = -1;

        public static void AddLevel(int index, System.Action build)
        {
            levels[index] = build;
        }

        /// <summary>A tap (mouse button up) at this GUI point in the next frame.</summary>
        public static void Tap(float x, float y)
        {
            nextTap = new Vector2(x, y);
        }

        public static void Frame(float dt)
        {
            tap = nextTap;
            nextTap = null;
            frameDelta = dt;
            time += dt;

            // Every unstarted behaviour gets Start here, disabled ones included, whereas Unity
            // calls Start only once a script is enabled.
            while (unstarted.Count > 0)
            {
                MonoBehaviour b = unstarted[0];
                unstarted.RemoveAt(0);
                Send(b, "Start");
            }

            while (fixedTime + fixedStep <= time + 1e-6)
            {
                fixedTime += fixedStep;
                inFixedUpdate = true;
                SendAll("FixedUpdate");
                inFixedUpdate = false;
            }

            SendAll("Update");

            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && c.resumeAt <= time + 1e-6)
                    Step(c);
            }

            foreach (GameObject go in objects.ToArray())
            {
                Animation a = go.animation;
                if (a)
                    a.Advance(dt);
            }

            GUI.drawn.Clear();
            SendAll("OnGUI");
            tap = null;

            if (pendingLevel >= 0)
                Load();
        }

        internal static void RequestLevel(int index)
        {
            pendingLevel = index;
        }

        /// <summary>Destroys the old scene's objects, then builds the level asked for.</summary>
        static void Load()
        {
            int index = pendingLevel;
            pendingLevel = -1;
            // Every object is destroyed on a load in this stub, whereas Unity keeps objects marked
            // with DontDestroyOnLoad.
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components)
                    c.destroyed = true;
            }
            objects.Clear();
            behaviours.Clear();
            unstarted.Clear();
            coroutines.Clear();
            loadedLevel = index;
            // An index with no registered level throws KeyNotFoundException here, whereas Unity
            // logs an error that the level couldn't be loaded.
            levels[index]();
        }

        internal static void Added(MonoBehaviour b)
        {
            behaviours.Add(b);
            unstarted.Add(b);
            Send(b, "Awake");
        }

        static void SendAll(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b && b.enabled && !unstarted.Contains(b))
                    Send(b, message);
            }
        }

        static void Send(MonoBehaviour b, string message)
        {
            MethodInfo m = FindMethod(b.GetType(), message, 0);
            if (m == null)
                return;
            try
            {
                m.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        /// <summary>
        /// The method of that name declared on the type or nearest base, private ones included;
        /// with parameterCount 0 only one without parameters.
        /// </summary>
        internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            (Type, string, int) key = (type, name, parameterCount);
            MethodInfo found;
            if (messages.TryGetValue(key, out found))
                return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(flags))
                {
                    if (m.Name == name && (parameterCount < 0 || m.GetParameters().Length == parameterCount))
                    {
                        found = m;
                        break;
                    }
                }
            }
            messages[key] = found;
            return found;
        }

        internal static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more || c.done)
            {
                c.done = true;
                coroutines.Remove(c);
                return;
            }
            // Any yielded value other than WaitForSeconds resumes next frame here. In Unity a
            // yielded Coroutine waits for that coroutine to finish.
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.resumeAt = time + (wait == null ? 0.0 : wait.seconds);
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal double resumeAt;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        /// <summary>The frame's length; inside FixedUpdate, the fixed step.</summary>
        public static float deltaTime
        {
            get { return Player.inFixedUpdate ? Player.fixedStep : Player.frameDelta; }
        }

        public static float time
        {
            get { return (float)Player.time; }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These have setters in this stub, while Unity's Screen.width and height are read-only.
        /// </summary>
        public static int width { get; set; }
        public static int height { get; set; }
    }

    public static class Input
    {
        /// <summary>True in the frame of the host's tap.</summary>
        public static bool GetMouseButtonUp(int button)
        {
            // Only button 0 can report a release here, and only for a host tap, whereas Unity
            // reports any button from real input.
            return button == 0 && Player.tap.HasValue;
        }
    }

    public static class Application
    {
        public static int loadedLevel
        {
            get { return Player.loadedLevel; }
        }

        /// <summary>Loads the level registered under that index at the end of the frame.</summary>
        public static void LoadLevel(int index)
        {
            Player.RequestLevel(index);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Player.errorCount++;
            Console.Error.WriteLine(exception);
        }
    }
}
