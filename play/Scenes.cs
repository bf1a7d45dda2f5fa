/*
 * The host's part of the three scenes: each builder makes in code the objects that a scene file
 * would hold, with the fields, tags, clicks and animation events that the scripts look up.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public static class Scenes
{
    /// <summary>
    /// Layer of the ground strips. RunScene builds the player's whatIsGround mask from it as 1
    /// &lt;&lt; 8 = 256, and Physics2D.OverlapCircle matches that mask against 1 &lt;&lt; layer, so
    /// only these strips pass the mask.
    /// </summary>
    const int GroundLayer = 8;

    /// <summary>Opens the preferences, registers the builders and shows Home, started.</summary>
    public static void Start(string prefsPath)
    {
        // Reset comes first, so that objects, scheduled animation events, time and touches left
        // from an earlier start are cleared before any builder runs.
        Host.Reset();
        PlayerPrefs.Open(prefsPath);
        // Each builder is registered under the scene name that LoadScene and the scripts use.
        SceneManager.Register("Home", Home);
        SceneManager.Register("MaidRunner", RunScene);
        SceneManager.Register("Customize", Customize);
        SceneManager.LoadScene("Home");
        // A frame carries out its requested load only at its end, so the second frame is the first
        // in which Home's new scripts get Start and Update.
        Host.Step();
        Host.Step();
    }

    public static void Home()
    {
        HomeUIManager ui = Make("HomeUIManager").AddComponent<HomeUIManager>();
        ui.audioSourceBGM = Make("BGM").AddComponent<AudioSource>();
        ui.audioSourceSFX = Make("SFX").AddComponent<AudioSource>();
        // Fills every public AudioClip field of the manager with a clip named after the field.
        Clips(ui);
        MakeButton("Play", ui.PlayClick, "HomeButton");
        MakeButton("Items", ui.ItemsClick, "HomeButton");
        MakeButton("Info", ui.InfClick, "HomeButton");
        MakeButton("Manual", ui.ManualClick, "HomeButton");
        MakeButton("ButtonHomeBGM", ui.AudioBGMClick, "HomeButton");
        MakeButton("ButtonHomeSFX", ui.AudioSFXClick, "HomeButton");
        // Each close button is a child of its panel, so while the panel is inactive
        // GameObject.Find skips the button and the click command reports no active object.
        MakeButton("InfoClose", ui.InfClose, "Untagged", Make("InfoPanel", 0, 0, "info"));
        MakeButton("ManualClose", ui.ManualClose, "Untagged", Make("ManualPanel", 0, 0, "Manual"));
        GameObject coins = Make("CoinLabel");
        coins.AddComponent<ShowCurrentCoin>().playercredit = coins.AddComponent<Text>();
        Common();
    }

    /// <summary>
    /// Ground tops at y 0. The player's 1 x 2 box stands on it; obstacles are at most 1.5 high and
    /// coins hang at 1.5 (run) or 3 (jump). The destroyer's box, at y 0, reaches obstacles, not coins.
    /// </summary>
    public static void RunScene()
    {
        // Gives the run scene the same music and effect sources, clips and AdsUnit that Customize
        // gets.
        UIManager ui = MakeUIManager();

        GameObject player = Make("Player", 0, 1, "Player");
        Box(player, 1, 2, false);
        player.AddComponent<Rigidbody2D>();
        Animator playerAnimator = player.AddComponent<Animator>();
        // When Jump turns true, JumpTrigger is due at once and JumpPause 0.3 s later; when GameON
        // turns false, GameOverWait is due after 1 s. Each is called by name on the player's
        // scripts, and only while the animator is enabled and the player is active.
        playerAnimator.AddEvent("Jump", true, "JumpTrigger", 0f);
        playerAnimator.AddEvent("Jump", true, "JumpPause", 0.3f);
        playerAnimator.AddEvent("GameON", false, "GameOverWait", 1f);
        PlayerController controller = player.AddComponent<PlayerController>();
        controller.callUIManager = ui;
        controller.whatIsGround = 1 << GroundLayer;
        // Local (0, -1) under a player at (0, 1) puts the check point at world (0, 0): the bottom
        // of the player's box and the top of the ground.
        controller.groundCheck = Make("groundCheck", 0, -1, "Untagged", player).transform;
        // A child of the player, so its position follows the player.
        ScoreNoteControl score = Make("ScoreNote", 0, 0, "Untagged", player).AddComponent<ScoreNoteControl>();
        score.score = MakeText("Score");
        score.coin = MakeText("Coins");

        GameObject readyGo = Make("ReadyGo");
        // SayGo turning true calls GoIsDone on ReadyGo's scripts one second later.
        readyGo.AddComponent<Animator>().AddEvent("SayGo", true, "GoIsDone", 1f);
        readyGo.AddComponent<ReadyGoScript>().callUIManager = ui;

        MakeButton("Pause", ui.PauseClick, "OFFPauseScreen");
        // Both panels hold a button named Home. Find returns the first active one in creation
        // order, so the click reaches the button of whichever panel is shown.
        GameObject pausePanel = Make("PausePanel", 0, 0, "PauseScreen");
        MakeButton("Resume", ui.ResumeClick, "Untagged", pausePanel);
        MakeButton("Home", ui.HomeClick, "Untagged", pausePanel);
        GameObject endPanel = Make("EndPanel", 0, 0, "EndScreen");
        MakeButton("Retry", ui.RetryClick, "Untagged", endPanel);
        MakeButton("Home", ui.HomeClick, "Untagged", endPanel);
        score.currentScoreText = MakeText("CurrentScore", endPanel);
        score.bestScoreText = MakeText("BestScore", endPanel);
        score.accScoreText = MakeText("TotalDistance", endPanel);
        score.totalCoinText = MakeText("TotalCoin", endPanel);
        score.purchaseRateText = MakeText("PurchaseRate", endPanel);
        GameObject doll = Make("EndScreenDoll", 0, 0, "Untagged", endPanel);
        // Each public GameObject field of the doll script gets a child with a SpriteRenderer.
        Renderers(doll.AddComponent<EndScreenDoll>(), doll);

        for (int i = 0; i < 3; i++)
        {
            // Each trigger stands just past its tile's right end, so a tile leaps ahead only once
            // the player is over the next one.
            GameObject tile = Make("Background" + i, 12.8f * i + 7.4f, 5);
            Box(tile, 0.2f, 20, true);
            tile.AddComponent<BGControl>();
            // Local (-7.4, -5.5) under the tile gives world (12.8i, -0.5). For i = 1 the tile is
            // at 20.2, the ground spans x 6.4 to 19.2, and with a height of 1 its top is at y 0.
            GameObject ground = Make("Ground" + i, -7.4f, -5.5f, "Untagged", tile);
            // Without this layer the ground would fail the player's mask even though its solid box
            // still holds bodies up.
            ground.layer = GroundLayer;
            Box(ground, 12.8f, 1, false);
            GameObject strip = Make("Foreground" + i, 12.8f * i + 7.4f, 5);
            Box(strip, 0.2f, 20, true);
            strip.AddComponent<FGControl>().scoreInf = score;
        }
        GameObject spawner = Make("ObjControl", 10, 0);
        Box(spawner, 0.2f, 20, true);
        ObjControl objects = spawner.AddComponent<ObjControl>();
        objects.scoreInf = score;
        // Nine templates, indexed 0 to 8. ObjControl copies them through Instantiate, which makes
        // each copy active.
        objects.prefab = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            objects.prefab[i] = Prefab(i);
        }

        Make("Camera").AddComponent<CamControl>().player = player;
        Make("Shadow").AddComponent<ShadowControl>().player = player;
        GameObject destroyer = Make("Destroyer", -50, 0);
        // The box at y 0 spans y -0.8 to 0.8. An obstacle resting on y 0 overlaps it, while a
        // run-height coin (1.25 to 1.75) does not.
        Box(destroyer, 2, 1.6f, true);
        // The body lets its trigger form pairs in Physics2D, and a gravity scale of 0 keeps it
        // from falling.
        destroyer.AddComponent<Rigidbody2D>().gravityScale = 0;
        destroyer.AddComponent<DestroyerControl>().player = player;
        Common();
    }

    /// <summary>
    /// An inactive prefab: an obstacle unless i is 1 or 4, and 1 + i % 3 coins, ahead of it at run
    /// height for odd i and above it at jump height for even i. 7 (taller) and 8 (wider) come only
    /// past 600 m.
    /// </summary>
    static GameObject Prefab(int i)
    {
        GameObject root = Make("Spawn" + i);
        // An inactive root keeps the template and all its children out of Find, physics and script
        // updates.
        root.SetActive(false);
        if (i != 1 && i != 4)
        {
            // The box is centred at half its height, so it stands on y 0. For i = 7 the centre is
            // 0.75 and the box spans 0 to 1.5.
            float height = i == 7 ? 1.5f : 1f;
            Box(Make("Obstacle", 0, height / 2, "Object", root), i == 8 ? 2f : 1f, height, true);
        }
        // i % 3 + 1 coins: i = 5 gives 5 % 3 = 2, so three coins at c = 0, 1 and 2.
        for (int c = 0; c <= i % 3; c++)
        {
            // For odd i the coins start 6 units left of the root at y 1.5. For even i they start
            // at x -1 at y 3, so i = 2 gives coins at -1, 0 and 1 over the obstacle.
            GameObject coin = Make("Coin", (i % 2 == 1 ? -6 : -1) + c, i % 2 == 1 ? 1.5f : 3f, "Coin", root);
            Box(coin, 0.5f, 0.5f, true);
            // CoinDevour turning true calls the coin's CoinDevour method 0.3 s later.
            coin.AddComponent<Animator>().AddEvent("CoinDevour", true, "CoinDevour", 0.3f);
            coin.AddComponent<CoinControl>();
        }
        return root;
    }

    public static void Customize()
    {
        UIManager ui = MakeUIManager();
        // The scene's music source plays on awake.
        ui.audioSourceBGM.Play();
        GameObject doll = Make("TailorUnit");
        TailorUnitCtrl tailor = doll.AddComponent<TailorUnitCtrl>();
        Renderers(tailor, doll);
        ShopManager shop = Make("ShopManager").AddComponent<ShopManager>();
        shop.callUIManager = ui;
        shop.myTailor = tailor;
        shop.pocketCoin = MakeText("PocketCoin");
        shop.payment = MakeText("Payment");
        // 35 + 20 + 31 + 30 + 33 = 149 buttons, named as in ButtonBody0 to ButtonBody34.
        var categories = new (string name, int count, Action<int> select)[] {
            ("Body", 35, shop.BodySelect), ("BodyAcc", 20, shop.BodyAccSelect), ("Face", 31, shop.FaceSelect),
            ("Hair", 30, shop.HairSelect), ("HeadAcc", 33, shop.HeadAccSelect) };
        foreach (var category in categories)
        {
            for (int i = 0; i < category.count; i++)
            {
                // A copy per pass is needed because the loop's i is one variable shared by every
                // lambda. Without the copy, each button would pass the final count.
                int id = i;
                MakeButton("Button" + category.name + i, () => category.select(id), "OFFNotEnoughCoin");
            }
        }
        MakeButton("Play", shop.PlayClick, "OFFNotEnoughCoin");
        GameObject confirm = Make("ConfirmChange", 0, 0, "ConfirmChange");
        MakeButton("OK", shop.OKPayClick, "Untagged", confirm);
        MakeButton("NO", shop.NOPayClick, "Untagged", confirm);
        // This OK and the one under ConfirmChange share a name, so the click goes to whichever
        // panel is active first in creation order.
        MakeButton("OK", shop.confirmCoinIssue, "Untagged", Make("NotEnoughCoin", 0, 0, "NotEnoughCoin"));
        Common();
    }

    static UIManager MakeUIManager()
    {
        GameObject manager = Make("UIManager");
        UIManager ui = manager.AddComponent<UIManager>();
        ui.audioSourceBGM = Make("BGM").AddComponent<AudioSource>();
        ui.audioSourceSFX = Make("SFX").AddComponent<AudioSource>();
        Clips(ui);
        // The AdsUnit sits on the UIManager's own object.
        ui.callAds = manager.AddComponent<AdsUnit>();
        return ui;
    }

    static void Common()
    {
        Make("FPSTarget").AddComponent<FPSTarget>();
        Make("EventSystem").AddComponent<EventSystem>();
    }

    /// <summary>A new object at (x, y), taken from its parent when it has one.</summary>
    static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", GameObject parent = null)
    {
        GameObject made = new GameObject(name) { tag = tag };
        // The parent is set before the local position, so (x, y) is an offset from the parent.
        if (parent != null) made.transform.parent = parent.transform;
        made.transform.localPosition = new Vector3(x, y, 0);
        return made;
    }

    static void MakeButton(string name, Action onClick, string tag = "Untagged", GameObject parent = null)
    {
        GameObject made = Make(name, 0, 0, tag, parent);
        made.AddComponent<Image>();
        // Commands.Click invokes this Action directly once the button is found active and
        // interactable.
        made.AddComponent<Button>().onClick = onClick;
    }

    static Text MakeText(string name, GameObject parent = null) => Make(name, 0, 0, "Untagged", parent).AddComponent<Text>();

    /// <summary>
    /// The box is centred on the owner's position and spans the full width and height.
    /// </summary>
    static void Box(GameObject owner, float width, float height, bool trigger)
    {
        BoxCollider2D box = owner.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
    }

    /// <summary>Each AudioClip field gets a clip named after it: audioJump plays as "jump".</summary>
    static void Clips(MonoBehaviour script)
    {
        foreach (var field in script.GetType().GetFields())
        {
            // Every "audio" in the name is removed before lowercasing: audioJump becomes "Jump"
            // and then "jump".
            if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = field.Name.Replace("audio", "").ToLowerInvariant() });
        }
    }

    /// <summary>Each GameObject field gets a child of that name with a SpriteRenderer.</summary>
    static void Renderers(MonoBehaviour script, GameObject parent)
    {
        foreach (var field in script.GetType().GetFields())
        {
            if (field.FieldType != typeof(GameObject)) continue;
            // The child takes the field's name, so the show command lists it under that name.
            GameObject part = Make(field.Name, 0, 0, "Untagged", parent);
            part.AddComponent<SpriteRenderer>();
            field.SetValue(script, part);
        }
    }
}
