/*
 * Plays the run scene with taps, clicks and simulated frames, and checks its start timing,
 * movement, course, coins, crash results, pause and ads against saved preferences and recorded
 * sounds. Game.StartRun goes from Home through Play, Game.RunJumping taps whenever an obstacle is
 * under 2.5 units ahead, and Game.Crash runs without tapping until the end panel shows.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RunTests
{
    /// <summary>
    /// Reads the kind from the digit after "Spawn": an active "Spawn7" gives 7, while inactive
    /// objects and other names give -1.
    /// </summary>
    static int SpawnKind(GameObject o) => o.name.StartsWith("Spawn") && o.activeSelf ? o.name[5] - '0' : -1;

    [Fact]
    public void ScenesChangeFromHomePauseAndEndScreen()
    {
        Game.StartRun();
        Assert.Equal("MaidRunner", SceneManager.GetActiveScene().name);
        Game.Click("Pause");
        Game.Click("Home");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        Game.Click("Play");
        Game.Crash();
        Game.Click("Retry");
        Assert.Equal("MaidRunner", SceneManager.GetActiveScene().name);
        // Retry starts a fresh run: the player is back at x 0 and the end panel is gone.
        Assert.Equal(0f, GameObject.Find("Player").transform.position.x);
        Assert.Null(GameObject.Find("EndPanel"));
        Game.Crash();
        Game.Click("Home");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ReadyGoCueComesAfter275SecondsAndThenPlayStarts()
    {
        GameObject player = Game.StartRun();
        Game.Sounds();
        // Nothing plays in the first 2.5 seconds; the cue lands between 2.5 and 2.8 s, and play
        // (GameONInt 1) begins between 2.8 and 3.8 s.
        Host.Run(2.5f);
        Assert.Empty(Game.Sounds());
        Assert.Equal(0, PlayerPrefs.GetInt("GameONInt"));
        Host.Run(0.3f);
        Assert.Equal(new[] { "SFX: jump" }, Game.Sounds());
        Assert.Equal(0, PlayerPrefs.GetInt("GameONInt"));
        Host.Run(1f);
        Assert.Equal(1, PlayerPrefs.GetInt("GameONInt"));
        float x = player.transform.position.x;
        Host.Run(1f);
        // Once running, one second covers about 8 units, matching the starting maxSpeed of 8.
        Assert.InRange(player.transform.position.x - x, 7.9f, 8.1f);
    }

    [Fact]
    public void PlayerJumpsOnATapAndSpeedsUpWithDistance()
    {
        GameObject player = Game.StartRun();
        PlayerController controller = player.GetComponent<PlayerController>();
        Host.Run(4f);
        Game.Sounds();
        Commands.Tap();
        Host.Run(0.2f);
        Assert.True(player.transform.position.y > 3);
        Assert.Equal(new[] { "SFX: jump" }, Game.Sounds());
        Host.Run(1f);
        // 1.2 s after the tap the player is back at height 1, to two decimal places.
        Assert.Equal(1f, player.transform.position.y, 2);
        Assert.Equal(8f, controller.maxSpeed);
        // Fourteen more seconds of jumping takes the score to a reading that starts with 1 and
        // raises maxSpeed from 8 to 9.
        Game.RunJumping(14f);
        Assert.StartsWith("1", Game.Text("Score"));
        Assert.Equal(9f, controller.maxSpeed);
    }

    [Fact]
    public void NoJumpInTheAir()
    {
        GameObject player = Game.StartRun();
        Host.Run(4f);
        Commands.Tap();
        // 0.4 s into the first jump the player is still airborne, so the second tap must make no
        // sound while the player keeps falling.
        Host.Run(0.4f);
        Game.Sounds();
        float height = player.transform.position.y;
        Commands.Tap();
        Host.Run(0.1f);
        Assert.Empty(Game.Sounds());
        Assert.True(player.transform.position.y < height);
    }

    [Fact]
    public void CourseRepeatsSpawnsAheadAndClearsWhatIsPassed()
    {
        GameObject player = Game.StartRun();
        Game.RunJumping(20f);
        float x = player.transform.position.x;
        // After 20 s of jumping the player is past x 120; the ground and foreground pieces must
        // lie from 20 units behind to 40 ahead, the camera 4 ahead, the shadow level with the
        // player and the spawner ahead.
        Assert.True(x > 120);
        Assert.All(new[] { "Ground0", "Ground1", "Ground2", "Foreground0", "Foreground1", "Foreground2" },
            name => Assert.InRange(GameObject.Find(name).transform.position.x, x - 20, x + 40));
        Assert.Equal(x + 4, GameObject.Find("Camera").transform.position.x);
        Assert.Equal(x, GameObject.Find("Shadow").transform.position.x);
        Assert.True(GameObject.Find("ObjControl").transform.position.x > x);
        Assert.Contains(Host.Objects, o => o.name == "Obstacle" && o.activeInHierarchy);
        // Active obstacles exist, but none more than 50 units behind the player.
        Assert.DoesNotContain(Host.Objects, o => o.name == "Obstacle" && o.activeInHierarchy && o.transform.position.x < x - 50);

        // Kinds 7 and 8 join the pool only past 600 m.
        for (int second = 0; second < 300 && (!Game.Text("Score").StartsWith("6") || Game.Text("Score").Length < 5); second++) Game.RunJumping(1f);
        // The loop above stops once Score starts with 6 and is at least five characters long, so a
        // shorter reading does not end it; it gives up after 300 seconds.
        Assert.DoesNotContain(Host.Objects, o => SpawnKind(o) >= 7);
        Game.RunJumping(30f);
        Assert.Contains(Host.Objects, o => SpawnKind(o) >= 7);
    }

    [Fact]
    public void CoinIsCountedSoundedAndRemoved()
    {
        GameObject player = Game.StartRun();
        // Runs in 0.1 s slices until the Coins label first leaves 0.
        for (int step = 0; step < 1000 && Game.Text("Coins") == "0"; step++) Game.RunJumping(0.1f);
        Assert.Contains("SFX: coin", Game.Sounds());
        // Coins within one unit of the player are the ones just taken; 0.4 s later each of them
        // compares equal to null.
        GameObject[] taken = GameObject.FindGameObjectsWithTag("Coin").Where(c => Math.Abs(c.transform.position.x - player.transform.position.x) < 1).ToArray();
        Assert.NotEmpty(taken);
        Host.Run(0.4f);
        Assert.All(taken, coin => Assert.True(coin == null));
    }

    [Fact]
    public void OnlyThePlayerCountsACoinAndOnlyOnce()
    {
        GameObject player = Game.StartRun();
        player.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
        GameObject coin = null;
        for (int frame = 0; frame < 3000 && (coin = GameObject.FindGameObjectsWithTag("Coin").FirstOrDefault(c => c.activeInHierarchy)) == null; frame++) Host.Step();
        // The sweeper is a body with no gravity and a 1 by 1 box set on the coin; after a frame of
        // overlap the count stays 0, so only the player collects.
        GameObject sweeper = new GameObject("Sweeper");
        sweeper.AddComponent<Rigidbody2D>().gravityScale = 0;
        sweeper.AddComponent<BoxCollider2D>().size = new Vector2(1, 1);
        sweeper.transform.position = coin.transform.position;
        Host.Step();
        Assert.Equal("0", Game.Text("Coins"));

        UnityEngine.Object.Destroy(sweeper);
        // Steps one frame at a time so the first change of the label is caught; reading 1 rather
        // than 2 shows that one touch counts once.
        for (int frame = 0; frame < 3000 && Game.Text("Coins") == "0"; frame++) Game.RunJumping(Host.FrameLength);
        Assert.Equal("1", Game.Text("Coins"));
    }

    [Fact]
    public void CrashEndsTheRunAndSavesTheScores()
    {
        Game.StartRun(("AccScore", 100), ("TotalCoin", 5));
        Game.Sounds();
        Game.Crash();
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("BGM: stop", Game.Sounds());
        Assert.Null(GameObject.Find("Pause"));
        int score = PlayerPrefs.GetInt("CurrentScore");
        Assert.True(score > 0);
        Assert.Equal(score + " m", Game.Text("CurrentScore"));
        Assert.Equal(score + " m", Game.Text("BestScore"));
        Assert.Equal(score, PlayerPrefs.GetInt("BestScore"));
        // The total distance adds the run to the saved 100, so a 40 m run shows "140 m"; the coin
        // total adds this run's coins to the saved 5.
        Assert.Equal(100 + score + " m", Game.Text("TotalDistance"));
        Assert.Equal(5 + int.Parse(Game.Text("Coins")), PlayerPrefs.GetInt("TotalCoin"));
        Assert.Equal(PlayerPrefs.GetInt("TotalCoin").ToString(), Game.Text("TotalCoin"));
        Assert.Equal("0%", Game.Text("PurchaseRate"));
    }

    [Fact]
    public void CrashSoundFollowsTheSoundFlag()
    {
        Game.StartRun();
        Game.Crash();
        Assert.Contains("SFX: gameover", Game.Sounds());

        // A second run on a fresh file with both flags set; the pause, resume and jump also have
        // to stay silent.
        Game.StartRun(("SFXOFF", 1), ("BGMOFF", 1));
        Assert.Equal(0f, GameObject.Find("BGM").GetComponent<AudioSource>().volume);
        Game.Click("Pause");
        Game.Click("Resume");
        Host.Run(4f);
        Commands.Tap();
        Game.Crash();
        Assert.DoesNotContain(Game.Sounds(), sound => sound.StartsWith("SFX"));
    }

    [Fact]
    public void TotalsAreCappedAndTheBestScoreKeptUnlessBeaten()
    {
        // 999990 plus any positive score passes 999999, so the saved total stops there; 99999
        // coins stays 99999, and a BestScore of 5000 is kept because the run stays under it.
        Game.StartRun(("AccScore", 999990), ("TotalCoin", 99999), ("BestScore", 5000));
        Game.Crash();
        Assert.Equal(999999, PlayerPrefs.GetInt("AccScore"));
        Assert.Equal(99999, PlayerPrefs.GetInt("TotalCoin"));
        Assert.Equal(5000, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal("5000 m", Game.Text("BestScore"));
    }

    [Fact]
    public void EndScreenDollWearsTheSavedOutfitAndTheFoodPickedAtStart()
    {
        Game.StartRun(("BodyID", 3), ("HairID", 2), ("HeadAccID", 7));
        // Read before the crash, since the food is chosen when the run starts.
        int food = PlayerPrefs.GetInt("FFoodID");
        Game.Crash();
        Assert.Equal("body/3/LeftArm", GameObject.Find("playerBodyLArm").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("hair/2/FrontHair", GameObject.Find("playerFHair").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("headacc/7/HeadAcc", GameObject.Find("playerHeadAcc").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("food/" + food, GameObject.Find("frontFood").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void PauseStopsTimeAndMusicUntilResume()
    {
        GameObject player = Game.StartRun();
        Host.Run(5f);
        Game.Sounds();
        Game.Click("Pause");
        float x = player.transform.position.x;
        Host.Run(1f);
        Assert.Equal(x, player.transform.position.x);
        Assert.NotNull(GameObject.Find("Resume"));
        Assert.Null(GameObject.Find("Pause"));
        Assert.Contains("BGM: pause", Game.Sounds());
        Game.Click("Resume");
        Host.Run(1f);
        // After Resume the player covers more than 7 units in a second.
        Assert.True(player.transform.position.x > x + 7);
        Assert.Null(GameObject.Find("Resume"));
        Assert.NotNull(GameObject.Find("Pause"));
        Assert.Contains("BGM: unpause", Game.Sounds());
    }

    [Fact]
    public void AnAdSometimesShowsOnTheWayHome()
    {
        Game.StartRun();
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        // Each seed gives Random a fresh sequence for one Pause, Home and Play round, twenty
        // rounds in all.
        for (int seed = 0; seed < 20; seed++)
        {
            UnityEngine.Random.InitState(seed);
            Game.Click("Pause");
            Game.Click("Home");
            Game.Click("Play");
        }
        Console.SetOut(console);
        int ads = printed.ToString().Split("ad impression").Length - 1;
        // At least one round, and fewer than all twenty, must print an ad impression.
        Assert.InRange(ads, 1, 19);
    }
}
