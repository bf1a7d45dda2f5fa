/*
 * Opens the shop from home with chosen preferences and checks how picks are previewed, priced on
 * the bill, paid for or turned down, and counted, reading labels and sprite names for each result.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

public class ShopTests
{
    static void StartShop(params (string key, int value)[] prefs)
    {
        Game.Start(prefs);
        Game.Click("Items");
    }

    /// <summary>
    /// Reads the UI image's sprite when the object has one, otherwise its SpriteRenderer's.
    /// </summary>
    static string Sprite(string name) => GameObject.Find(name).GetComponent<Image>()?.sprite?.name ?? GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name;

    [Fact]
    public void PicksPreviewGoOnTheBillAndArePaidOnConfirm()
    {
        StartShop(("TotalCoin", 1000));
        Assert.Equal("1000", Game.Text("PocketCoin"));
        Game.Click("ButtonBody3");
        Game.Click("ButtonHair1");
        // Body 3 and hair 1 together cost 400, so 1000 coins leave 600 after OK.
        Assert.Equal("400", Game.Text("Payment"));
        Assert.Equal("body/3/Body", Sprite("playerBody"));
        Assert.Equal("hair/1/FrontHair", Sprite("playerFHair"));
        Game.Click("Play");
        Assert.NotNull(GameObject.Find("ConfirmChange"));
        // While the confirm panel is up, the item buttons refuse clicks.
        Assert.Equal("ButtonBody4 is locked", Commands.Click("ButtonBody4"));
        Game.Click("OK");
        Assert.Null(GameObject.Find("ConfirmChange"));
        Assert.Equal(600, PlayerPrefs.GetInt("TotalCoin"));
        Assert.Equal("600", Game.Text("PocketCoin"));
        Assert.Equal(1, PlayerPrefs.GetInt("PurchaseBody3"));
        Assert.Equal(3, PlayerPrefs.GetInt("BodyID"));
        Assert.Equal(1, PlayerPrefs.GetInt("HairID"));
        // Once paid, body 3's button shows its selected icon, body 0 its plain one, and the bill
        // is back at 0.
        Assert.Equal("body/3/icoselect", Sprite("ButtonBody3"));
        Assert.Equal("body/0/ico", Sprite("ButtonBody0"));
        Assert.Equal("0", Game.Text("Payment"));
    }

    [Fact]
    public void ShopOpensFromHomeAndPlayWithoutPicksStartsARun()
    {
        StartShop();
        Assert.Equal("Customize", SceneManager.GetActiveScene().name);
        // With nothing picked, Play goes straight to the run, with no confirm panel.
        Game.Click("Play");
        Assert.Equal("MaidRunner", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void OwnedItemsAreFreeAndALaterPickReplacesItsCategorysPrice()
    {
        StartShop(("PurchaseBody5", 1));
        Game.Click("ButtonBody3");
        Game.Click("ButtonFace1");
        // From these bills: body 3 plus face 1 is 400, swapping to body 2 gives 250, and to owned
        // body 5 gives 100, so face 1 costs 100, body 2 150 and body 3 300.
        Assert.Equal("400", Game.Text("Payment"));
        Game.Click("ButtonBody2");
        Assert.Equal("250", Game.Text("Payment"));
        Game.Click("ButtonBody5");
        Assert.Equal("100", Game.Text("Payment"));
    }

    [Fact]
    public void ABillAboveTheCoinsBuysNothing()
    {
        StartShop(("TotalCoin", 100));
        Game.Click("ButtonBody3");
        Game.Click("Play");
        Game.Click("OK");
        // Body 3 at 300 is more than the 100 coins, so OK opens NotEnoughCoin, keeps Play locked,
        // and neither pays nor marks the item bought.
        Assert.NotNull(GameObject.Find("NotEnoughCoin"));
        Assert.Equal("Play is locked", Commands.Click("Play"));
        Assert.Equal(100, PlayerPrefs.GetInt("TotalCoin"));
        Assert.Equal(0, PlayerPrefs.GetInt("PurchaseBody3"));
        Game.Click("OK");
        Assert.Null(GameObject.Find("NotEnoughCoin"));
        // Dismissing the panel drops the pick, and the last click checks that the item buttons
        // answer again.
        Assert.Equal("body/0/Body", Sprite("playerBody"));
        Game.Click("ButtonBody1");
    }

    [Fact]
    public void NoRevertsToTheSavedOutfit()
    {
        StartShop(("TotalCoin", 1000), ("BodyID", 2), ("PurchaseBody2", 1));
        Game.Click("ButtonBody3");
        Game.Click("Play");
        // NO spends nothing and restores the saved body 2 with an empty bill, so the next Play
        // starts the run directly.
        Game.Click("NO");
        Assert.Equal("body/2/Body", Sprite("playerBody"));
        Assert.Equal("0", Game.Text("Payment"));
        Assert.Equal(2, PlayerPrefs.GetInt("BodyID"));
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoin"));
        Game.Click("Play");
        Assert.Equal("MaidRunner", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PurchaseRateCountsOnlyNewlyOwnedItems()
    {
        StartShop(("TotalCoin", 1000));
        Game.Click("ButtonBody3");
        Game.Click("ButtonHair1");
        Game.Click("Play");
        Game.Click("OK");
        Game.Click("ButtonBody0");
        Game.Click("Play");
        Game.Click("OK");
        // Only the first confirm buys new items; confirming body 0 adds none, leaving
        // PurchaseNumber at 2, which the end screen then shows as 1%.
        Assert.Equal(2, PlayerPrefs.GetInt("PurchaseNumber"));
        Game.Click("Play");
        Game.Crash();
        Assert.Equal("1%", Game.Text("PurchaseRate"));
    }
}
