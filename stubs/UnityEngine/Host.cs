// Stand-in for the Unity engine, written for this project: the frame loop, time, screen, input,
// cursor, GUI buttons and the log. The host (a test or the example) builds a scene with
// new GameObject(name) and AddComponent<T>(), sets input for one frame, and calls Host.Step.
// Within a frame: Start, physics (agents, triggers), Update, Invoke, coroutines waiting for a
// frame or for seconds, animations, OnGUI, coroutines waiting for the end of the frame, scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal sealed class Pending
        {
            internal readonly MonoBehaviour target;
            internal readonly string method;
            internal readonly double due;

            internal Pending(MonoBehaviour target, string method, double due)
            {
                this.target = target;
                this.method = method;
                this.due = due;
            }
        }

        internal sealed class Routine
        {
            internal readonly MonoBehaviour owner;
            internal readonly IEnumerator body;
            internal int frame;
            internal double until;
            internal bool atEndOfFrame;

            internal Routine(MonoBehaviour owner, IEnumerator body)
            {
                this.owner = owner;
                this.body = body;
            }
        }

        internal static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Routine> routines = new List<Routine>();
        static int frame;

        /// <summary>Empties the world and sets time, input, cursor, screen and scene back.</summary>
        public static void Reset()
        {
            Clear();
            Time.now = 0;
            Time.deltaTime = 0;
            frame = 0;
            Input.Clear();
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            Screen.width = 1280;
            Screen.height = 720;
            SceneManager.Reset();
            Application.quitRequested = false;
        }

        /// <summary>Destroys every object and drops what they had waiting.</summary>
        internal static void Clear()
        {
            foreach (GameObject go in GameObject.all.ToList())
                Object.Destroy(go);
            invokes.Clear();
            routines.Clear();
            Physics.touching.Clear();
        }

        /// <summary>A left click at a screen point (origin bottom left) in the next frame.</summary>
        public static void Click(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.clicked = true;
        }

        /// <summary>A key pressed in the next frame.</summary>
        public static void PressKey(KeyCode key) { Input.key = key; }

        /// <summary>A named input button pressed in the next frame.</summary>
        public static void PressButton(string buttonName) { Input.button = buttonName; }

        /// <summary>Steps frames for as long as the given time.</summary>
        public static void Run(float seconds, float deltaTime = 1f / 64)
        {
            for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--)
                Step(deltaTime);
        }

        /// <summary>Runs one frame; the default, a power of two, keeps the clock exact.</summary>
        public static void Step(float deltaTime = 1f / 64)
        {
            frame++;
            Time.now += deltaTime;
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour behaviour in Running<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            Physics.Step(deltaTime);
            CallStarted("Update");
            foreach (Pending pending in invokes.Where(p => p.due <= Time.now).OrderBy(p => p.due).ToList())
            {
                invokes.Remove(pending);
                if (pending.target)
                    Call(pending.target, pending.method);
            }
            ResumeWhere(r => !r.atEndOfFrame && r.frame < frame && r.until <= Time.now);
            foreach (Animation animation in Running<Animation>())
                animation.Advance(deltaTime);
            CallStarted("OnGUI");
            ResumeWhere(r => r.atEndOfFrame);
            SceneManager.Step();
            Input.Clear();
        }

        /// <summary>Live, enabled behaviours of active objects, as they stand when asked.</summary>
        internal static IEnumerable<T> Running<T>() where T : Behaviour
        {
            return GameObject.all.SelectMany(g => g.components.OfType<T>()).ToList()
                .Where(b => b && b.enabled && b.gameObject.activeInHierarchy);
        }

        static void CallStarted(string method)
        {
            foreach (MonoBehaviour behaviour in Running<MonoBehaviour>().Where(b => b.started))
                Call(behaviour, method);
        }

        static void ResumeWhere(Func<Routine, bool> ready)
        {
            foreach (Routine routine in routines.Where(ready).ToList())
            {
                routines.Remove(routine);
                Resume(routine);
            }
        }

        /// <summary>Runs a coroutine up to its next yield; it ends with its object.</summary>
        internal static void Resume(Routine routine)
        {
            if (!routine.owner || !routine.owner.gameObject.activeInHierarchy || !routine.body.MoveNext())
                return;
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.frame = frame;
            routine.until = wait == null ? 0 : Time.now + wait.seconds;
            routine.atEndOfFrame = routine.body.Current is WaitForEndOfFrame;
            routines.Add(routine);
        }

        /// <summary>Calls a script's method by name, if its class has one; says whether it had.</summary>
        internal static bool Call(object target, string method, params object[] args)
        {
            MethodInfo found = Find(target.GetType(), method, args.Length);
            if (found == null)
                return false;
            found.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }

        /// <summary>A script's own method of that name and parameter count, private ones too.</summary>
        internal static MethodInfo Find(Type type, string method, int parameters)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == parameters);
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    public static class Time
    {
        internal static double now;

        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)now; } }
        public static float fixedTime { get { return (float)now; } }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public enum KeyCode
    {
        None,
        U
    }

    public static class Input
    {
        internal static bool clicked;
        internal static KeyCode key;
        internal static string button;

        public static Vector3 mousePosition { get; internal set; }

        internal static void Clear()
        {
            clicked = false;
            key = KeyCode.None;
            button = null;
        }

        public static bool GetMouseButtonDown(int button) { return button == 0 && clicked; }

        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && Input.key == key; }

        public static bool GetButtonDown(string buttonName) { return button == buttonName; }
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class GUI
    {
        /// <summary>True when this frame's click falls in the rect (GUI space: origin top left).</summary>
        public static bool Button(Rect position, string text)
        {
            float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
            return Input.clicked && x >= position.x && x < position.x + position.width
                && y >= position.y && y < position.y + position.height;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        internal static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }

        internal static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }
}
