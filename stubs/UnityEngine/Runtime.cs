/*
 * Stand-in for the game engine's runtime services: time, frame rate, touch input, random numbers,
 * saved preferences in a key=value file, placeholder resources, sprites and sound.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Simulated time: each frame adds its length times timeScale.</summary>
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Application
    {
        /// <summary>-1 leaves the default of 60 frames a second.</summary>
        public static int targetFrameRate = -1;
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    public static class Input
    {
        /// <summary>Set by the host for the one frame of a tap.</summary>
        public static int touchCount { get; set; }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        /// <summary>The top is excluded.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);

        public static void InitState(int seed) => generator = new System.Random(seed);
    }

    /// <summary>Kept in a plain key=value text file that the host opens and saves.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;

        public static void Open(string path)
        {
            file = path;
            values = new Dictionary<string, int>();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] pair = line.Split('=');
                if (pair.Length == 2 && int.TryParse(pair[1], out int value)) values[pair[0]] = value;
            }
        }

        public static void Save() => File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
    }

    /// <summary>There is no art: every load gives a blank placeholder named by its path.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new() => new T { name = path };
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Plays nothing aloud; records what it is asked to play.</summary>
    public class AudioSource : Behaviour
    {
        /// <summary>Every source's sounds, oldest first, for the host to read and clear.</summary>
        public static readonly List<string> played = new List<string>();
        public float volume = 1;
        public bool isPlaying { get; private set; }

        void Note(string what) => played.Add(gameObject.name + ": " + what);

        public void Play()
        {
            isPlaying = true;
            Note("play");
        }

        public void Stop()
        {
            isPlaying = false;
            Note("stop");
        }

        public void Pause()
        {
            isPlaying = false;
            Note("pause");
        }

        public void UnPause()
        {
            isPlaying = true;
            Note("unpause");
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Note(clip.name);
    }
}
