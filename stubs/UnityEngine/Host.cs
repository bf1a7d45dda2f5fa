/*
 * Stand-in for the game engine's player loop: the host resets the engine and steps it a frame at a
 * time. A frame starts new active scripts, steps physics, updates active scripts, fires animation
 * events, then carries out the destroys and the scene load asked for during it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<(float due, Animator animator, string method)> events = new List<(float, Animator, string)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The scene's objects in the order they were made, inactive ones too.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>One frame's length in unscaled seconds.</summary>
        public static float FrameLength => 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);

        public static void Reset()
        {
            Clear();
            Time.time = 0;
            Time.timeScale = 1;
            Application.targetFrameRate = -1;
            Input.touchCount = 0;
            AudioSource.played.Clear();
        }

        internal static void Clear()
        {
            foreach (GameObject o in objects.ToList()) Kill(o);
            doomed.Clear();
            events.Clear();
            Physics2D.Reset();
        }

        internal static void Schedule(float due, Animator animator, string method) => events.Add((due, animator, method));

        /// <summary>Runs frames for that much unscaled time.</summary>
        public static void Run(float seconds)
        {
            for (float elapsed = 0; elapsed + 0.0001f < seconds; elapsed += FrameLength) Step();
        }

        public static void Step()
        {
            Time.deltaTime = FrameLength * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started).ToList())
            {
                if (!Live(script)) continue;
                script.started = true;
                Call(script, "Start", null);
            }
            Physics2D.Step(Time.deltaTime);
            foreach (MonoBehaviour script in Scripts().Where(s => s.started).ToList())
            {
                if (Live(script)) Call(script, "Update", null);
            }
            for (var e = events.FirstOrDefault(d => d.due <= Time.time); e.animator != null; e = events.FirstOrDefault(d => d.due <= Time.time))
            {
                events.Remove(e);
                if (e.animator.enabled && !e.animator.destroyed && e.animator.gameObject.activeInHierarchy) Send(e.animator.gameObject, e.method, null);
            }
            foreach (GameObject o in doomed.ToList()) Kill(o);
            doomed.Clear();
            SceneManager.Flush();
            Input.touchCount = 0;
        }

        static IEnumerable<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>());

        static bool Live(MonoBehaviour script) => script.enabled && !script.destroyed && script.gameObject.activeInHierarchy;

        static void Kill(GameObject o)
        {
            foreach (GameObject child in o.Children()) Kill(child);
            o.destroyed = true;
            foreach (Component c in o.components) c.destroyed = true;
            objects.Remove(o);
        }

        /// <summary>Calls the method of that name on each script of the object that has one.</summary>
        internal static void Send(GameObject target, string method, object argument)
        {
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
            {
                if (script.enabled) Call(script, method, argument);
            }
        }

        static void Call(MonoBehaviour script, string method, object argument)
        {
            Type type = script.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo info))
            {
                methods[(type, method)] = info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            info?.Invoke(script, info.GetParameters().Length == 0 ? null : new[] { argument });
        }
    }
}
