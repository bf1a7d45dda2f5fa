/*
 * Stand-in for the game engine's UI, event system and scene loading: text, images, buttons whose
 * click the host wires, the current event system, and scenes built by the builders the host registers.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
        /// <summary>Wired by the host, as a scene wires a button's click.</summary>
        public Action onClick;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Component
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject;

        public EventSystem()
        {
            current = this;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string active;
        static string pending;

        /// <summary>The host's part: the builder that makes the scene of that name.</summary>
        public static void Register(string name, Action build) => builders[name] = build;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string name) => pending = name;

        public static Scene GetActiveScene() => new Scene { name = active };

        internal static void Flush()
        {
            string name = pending;
            pending = null;
            if (name == null) return;
            if (!builders.TryGetValue(name, out Action build))
            {
                Console.WriteLine("no scene named " + name + "; staying in " + active);
                return;
            }
            Host.Clear();
            active = name;
            build();
        }
    }
}
