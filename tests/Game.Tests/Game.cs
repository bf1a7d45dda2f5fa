using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the start does, on a fresh preferences file.</summary>
static class Game
{
    public static string PrefsFile;

    public static void Start(params (string key, int value)[] prefs)
    {
        PrefsFile = Path.GetTempFileName();
        File.WriteAllLines(PrefsFile, prefs.Select(p => p.key + "=" + p.value));
        Random.InitState(1);
        Scenes.Start(PrefsFile);
    }

    public static void Click(string name) => Assert.Equal("clicked " + name, Commands.Click(name));

    public static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    /// <summary>What played since the last call.</summary>
    public static string[] Sounds()
    {
        string[] sounds = AudioSource.played.ToArray();
        AudioSource.played.Clear();
        return sounds;
    }
}
