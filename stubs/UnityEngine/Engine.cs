// A stand-in for the Unity engine, which these machines lack. Engine is the engine's own part, for
// the example and the tests: the current scene's objects and the frame step that does what Unity
// does each frame. Time and WaitForSeconds are the members of Unity's that it drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60;

        /// <summary>
        /// Set by Application.Quit.
        /// </summary>
        public static bool HasQuit;

        internal static List<GameObject> scene = new List<GameObject>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly List<(IEnumerator routine, float until, int frame)> waiting = new List<(IEnumerator routine, float until, int frame)>();
        private static int frameCount;

        /// <summary>
        /// The current scene's objects, active or not.
        /// </summary>
        public static IEnumerable<GameObject> Objects
        {
            get { return scene; }
        }

        /// <summary>
        /// Holds the key through the next frame.
        /// </summary>
        public static void Hold(KeyCode key)
        {
            held.Add(key);
        }

        /// <summary>
        /// One frame of 1/60 s: Awake once for each component of an active object, Start once before
        /// an enabled component's first Update, Update on the enabled ones, then the coroutines whose
        /// wait is over. Once a scene loads, the old scene's components get no more calls.
        /// </summary>
        public static void Frame()
        {
            List<GameObject> current = scene;
            foreach (Behaviour behaviour in Behaviours(current).Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake", null);
            }
            foreach (Behaviour behaviour in Behaviours(current).Where(b => b.enabled && !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start", null);
            }
            foreach (Behaviour behaviour in Behaviours(current).Where(b => b.enabled && b.started))
            {
                Call(behaviour, "Update", null);
            }
            foreach (var wait in waiting.ToList().Where(w => w.frame < frameCount && Time.time >= w.until))
            {
                waiting.Remove(wait);
                Resume(wait.routine);
            }
            Time.time += Time.deltaTime;
            frameCount++;
            held.Clear();
        }

        private static IEnumerable<Behaviour> Behaviours(List<GameObject> current)
        {
            return current.SelectMany(o => o.components).OfType<Behaviour>().ToList().Where(b => scene == current && b.gameObject.activeInHierarchy);
        }

        /// <summary>
        /// Runs a coroutine to its next yield and keeps it until its wait is over: a WaitForSeconds
        /// in scaled time, anything else one frame.
        /// </summary>
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                waiting.Add((routine, Time.time + (wait == null ? 0 : wait.seconds), frameCount));
            }
        }

        /// <summary>
        /// Calls a method, public or not, by name; false when the component has none. An exception, or
        /// a value that the method can't take, is logged and the game goes on, as in Unity.
        /// </summary>
        internal static bool Call(Component component, string methodName, object value)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (Exception e)
            {
                Debug.Log(e.InnerException ?? e);
            }
            return true;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float time { get; internal set; }

        public static float deltaTime
        {
            get { return Engine.FrameTime * timeScale; }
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
}
