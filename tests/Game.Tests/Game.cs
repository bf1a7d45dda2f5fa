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

    /// <summary>Home, then Play: the run scene, started.</summary>
    public static GameObject StartRun(params (string key, int value)[] prefs)
    {
        Start(prefs);
        Click("Play");
        return GameObject.Find("Player");
    }

    /// <summary>Runs frames, tapping while an obstacle is just ahead of the player.</summary>
    public static void RunJumping(float seconds)
    {
        GameObject player = GameObject.Find("Player");
        for (float elapsed = 0; elapsed < seconds; elapsed += Host.FrameLength)
        {
            float ahead = GameObject.FindGameObjectsWithTag("Object").Select(o => o.transform.position.x - player.transform.position.x).Where(x => x > 0).DefaultIfEmpty(99).Min();
            if (ahead < 2.5f) Commands.Tap();
            else Host.Step();
        }
    }

    /// <summary>Runs without jumping until the end screen shows, and one frame more.</summary>
    public static void Crash()
    {
        for (int frame = 0; frame < 3000 && !GameObject.Find("EndPanel"); frame++) Host.Step();
        Assert.NotNull(GameObject.Find("EndPanel"));
        Host.Step();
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
