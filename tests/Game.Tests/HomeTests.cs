/*
 * Drives the home scene through its buttons and checks the info and manual panels, the music and
 * sound toggles, the coin label and the frame-rate settings, each test starting from a fresh
 * preferences file through Game.Start.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeTests
{
    [Fact]
    public void InfoAndManualPanelsOpenAndCloseWhileTheHomeButtonsHide()
    {
        Game.Start();
        Assert.Null(GameObject.Find("InfoPanel"));
        // Both panels follow one rule: opening either hides Play, and closing it brings Play back.
        foreach (string panel in new[] { "Info", "Manual" })
        {
            Game.Click(panel);
            Assert.NotNull(GameObject.Find(panel + "Panel"));
            Assert.Null(GameObject.Find("Play"));
            Game.Click(panel + "Close");
            Assert.Null(GameObject.Find(panel + "Panel"));
            Assert.NotNull(GameObject.Find("Play"));
        }
    }

    [Fact]
    public void MusicAndSoundTogglesAreSavedAndAppliedAtTheNextStart()
    {
        Game.Start();
        Game.Click("ButtonHomeBGM");
        Game.Click("ButtonHomeSFX");
        Assert.Equal(0f, GameObject.Find("BGM").GetComponent<AudioSource>().volume);
        Assert.Equal(1, PlayerPrefs.GetInt("BGMOFF"));
        Assert.Equal(1, PlayerPrefs.GetInt("SFXOFF"));
        // Save writes the toggles to the file that the restart below is given, so the second half
        // sees them only after this call.
        PlayerPrefs.Save();

        Scenes.Start(Game.PrefsFile);
        Assert.Equal(0f, GameObject.Find("BGM").GetComponent<AudioSource>().volume);
        Assert.Equal("uibutton/BT_BGM_OFF", GameObject.Find("ButtonHomeBGM").GetComponent<Image>().sprite.name);
        Assert.Equal("uibutton/BT_SFX_OFF", GameObject.Find("ButtonHomeSFX").GetComponent<Image>().sprite.name);
        Game.Click("ButtonHomeBGM");
        Assert.Equal(1f, GameObject.Find("BGM").GetComponent<AudioSource>().volume);
        Assert.Equal("uibutton/BT_BGM_ON", GameObject.Find("ButtonHomeBGM").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void ClickSoundPlaysUnderTheOldSoundFlag()
    {
        Game.Start(("SFXOFF", 1));
        // Drops whatever played during start-up, so the checks below see only the clicks.
        Game.Sounds();
        Game.Click("Info");
        Game.Click("InfoClose");
        Game.Click("ButtonHomeSFX");
        // With SFXOFF already 1, the Info clicks and the toggle that turns sound on stay silent;
        // the next toggle plays the click because the flag was 0 at that moment, then sets it back
        // to 1.
        Assert.Empty(Game.Sounds());
        Game.Click("ButtonHomeSFX");
        Assert.Equal(new[] { "SFX: click" }, Game.Sounds());
        Assert.Equal(1, PlayerPrefs.GetInt("SFXOFF"));
    }

    [Fact]
    public void CoinLabelFollowsTotalCoin()
    {
        Game.Start(("TotalCoin", 250));
        Assert.Equal("250", Game.Text("CoinLabel"));
        PlayerPrefs.SetInt("TotalCoin", 300);
        // One frame is enough for the label to show the new total.
        Host.Step();
        Assert.Equal("300", Game.Text("CoinLabel"));
    }

    [Fact]
    public void FrameRateTargetIsRestoredEachFrame()
    {
        Game.Start();
        Assert.Equal(30, Application.targetFrameRate);
        Assert.Equal(0, QualitySettings.vSyncCount);
        // Overwriting the target shows it is set again each frame, not only at start.
        Application.targetFrameRate = 60;
        Host.Step();
        Assert.Equal(30, Application.targetFrameRate);
    }
}
