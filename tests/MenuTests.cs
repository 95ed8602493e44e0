/*
 * Checks the menu scenes through Play. It covers Main Menu's printed ad, link and quit output, a
 * SimpleDialogue's show and tweened hide, Vehicle Selection's arrows, purchase and choice, and
 * Level Selection's locks and play. Clicks are button method names run by Play.Do, and results are
 * read back from shown objects, text components and saved prefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuRequestsABannerOpensLinksAndTheExitDialogueQuitsAndPlays()
    {
        // Start and Do return what the game printed, so the banner request and each opened link
        // are checked as text.
        Assert.Contains("ad: banner shown", Play.Start("Main Menu"));
        Assert.Contains(AdIds.AndroidMoreAppsLink, Play.Do("MainMenu.MoreApps"));
        Assert.Contains(AdIds.AndroidRateUsLink, Play.Do("MainMenu.Rateus"));
        Play.Do("key escape");
        Assert.True(Play.Shown("ExitDialogue"));
        // Quitting here only sets Engine.quit, so the following Play click still loads Vehicle
        // Selection.
        Assert.Contains("quit", Play.Do("MainMenu.Exit"));
        Assert.True(Engine.quit);
        Play.Do("MainMenu.Play");
        Assert.Equal("Vehicle Selection", Engine.scene);
    }

    [Fact]
    public void DialoguesShowTheirTextsAndHideAfterTheirTween()
    {
        Play.Start("Main Menu");
        var dialogue = Play.Get<SimpleDialogue>("ExitDialogue");
        // Menu is hidden first so the test can see HideDialogue make it active again.
        Play.Find("Menu").SetActive(false);
        dialogue.SetDialogueTitleAndContent("Quit", "Leave the game?");
        Assert.True(Play.Shown("ExitDialogue"));
        Assert.Equal("Quit", dialogue.TitleObj.GetComponent<Text>().text);
        Assert.Equal("Leave the game?", dialogue.ContentObj.GetComponent<Text>().text);

        // HideDialogue scales the dialogue to 0 at once, which already makes Play.Shown false, but
        // the dialogue stays active until 0.4 seconds have passed.
        dialogue.HideDialogue();
        Assert.Equal(0, dialogue.transform.localScale.x);
        Assert.True(dialogue.gameObject.activeSelf);
        Assert.True(Play.Find("Menu").activeSelf);
        Play.Do("wait 0.4");
        Assert.False(dialogue.gameObject.activeSelf);
    }

    [Fact]
    public void ArrowsStepThroughTheVehiclesWithTheirDetailsAndLockState()
    {
        // Coach saved as 1 unlocks the second of three vehicles. The first right press shows it
        // with a top-speed bar scaled to 0.7, a price of 1500, its picture, and no lock or buy
        // button.
        Play.Start("Vehicle Selection", () => PlayerPrefs.SetInt("Coach", 1));
        var vehicles = Play.Get<VehicleSelection>("VehicleSelection").Vehicles;
        Assert.False(Play.Shown("LeftArrow"));
        Assert.True(Play.Shown("RightArrow"));

        Play.Do("VehicleSelection.RightArrowButtonFunction");
        Assert.Equal(new[] { false, true, false }, vehicles.Select(v => v.activeSelf));
        Assert.True(Play.Shown("LeftArrow") && Play.Shown("RightArrow"));
        Assert.Equal(0.7f, Play.Find("TopSpeedBar").transform.localScale.x, 3);
        Assert.Equal("1500", Play.Get<TMPro.TextMeshProUGUI>("Price").text);
        Assert.Equal("Coach picture", Play.Get<Image>("DetailImage").sprite.name);
        Assert.False(Play.Shown("Lock") || Play.Shown("BuyButton"));

        // The third vehicle is the last, so its right arrow hides; with DoubleDecker unsaved, it
        // shows the lock and the buy button.
        Play.Do("VehicleSelection.RightArrowButtonFunction");
        Assert.Equal(new[] { false, false, true }, vehicles.Select(v => v.activeSelf));
        Assert.False(Play.Shown("RightArrow"));
        Assert.True(Play.Shown("Lock") && Play.Shown("BuyButton"));
        Assert.Equal("DoubleDecker picture", Play.Get<Image>("DetailImage").sprite.name);

        Play.Do("VehicleSelection.LeftArrowButtonFunction");
        Assert.Equal("CityBus picture", Play.Get<Image>("DetailImage").sprite.name);
    }

    [Fact]
    public void EnoughCashBuysAVehicleAndTooLittleOpensTheDialogue()
    {
        // Buying the Coach with exactly 1500 leaves cash at 0 and saves Coach as 1; the next
        // vehicle then can't be bought with 0 and stays at 0.
        Play.Start("Vehicle Selection", () => PlayerPrefs.SetInt("Cash", 1500));
        Play.Do("VehicleSelection.RightArrowButtonFunction", "VehicleSelection.BuyVehicle");
        Assert.Equal(1, PlayerPrefs.GetInt("Coach"));
        Assert.Equal(0, PlayerPrefs.GetInt("Cash"));
        Assert.Equal("0", Play.Get<TMPro.TextMeshProUGUI>("TotalCash").text);
        Assert.False(Play.Shown("Lock") || Play.Shown("BuyButton"));

        Play.Do("VehicleSelection.RightArrowButtonFunction", "VehicleSelection.BuyVehicle");
        Assert.True(Play.Shown("InsufficientCashDialogue"));
        Assert.Equal(0, PlayerPrefs.GetInt("DoubleDecker"));
    }

    [Fact]
    public void AnUnlockedVehicleIsChosenAndALockedOneRefused()
    {
        Play.Start("Vehicle Selection", () => PlayerPrefs.SetInt("Coach", 1));
        // Next on the locked third vehicle opens BuyVehicleDialogue and stays in the scene; on the
        // unlocked second it saves Vehicle 2 and moves on.
        Play.Do("VehicleSelection.RightArrowButtonFunction", "VehicleSelection.RightArrowButtonFunction", "VehicleSelection.NextButtonFunction");
        Assert.True(Play.Shown("BuyVehicleDialogue"));
        Assert.Equal("Vehicle Selection", Engine.scene);

        Play.Do("VehicleSelection.LeftArrowButtonFunction", "VehicleSelection.NextButtonFunction");
        Assert.Equal(2, PlayerPrefs.GetInt("Vehicle"));
        Assert.Equal("Level Selection", Engine.scene);

        Play.Start("Vehicle Selection");
        Play.Do("VehicleSelection.BackButtonFunction");
        Assert.Equal("Main Menu", Engine.scene);
    }

    [Fact]
    public void LevelSelectionUnlocksLevelOneAndPlaysOnlyUnlockedLevels()
    {
        // A first visit saves UnlockedLevels as 1. A level's first child is hidden when it is
        // unlocked and shown when it is locked, and the selected level is scaled to 1.1.
        Play.Start("Level Selection");
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.False(Play.Find("Level1").transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Play.Find("Level2").transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(1.1f, Play.Find("Level1").transform.localScale.x);
        Play.Do("LevelSelection.BackButtonFunction");
        Assert.Equal("Vehicle Selection", Engine.scene);

        Play.Start("Level Selection", () => PlayerPrefs.SetInt("UnlockedLevels", 2));
        Assert.False(Play.Find("Level2").transform.GetChild(0).gameObject.activeSelf);
        // Clicking a locked level shows LevelLockDialogue and still moves the 1.1 scale to it;
        // Next then stays in Level Selection.
        Play.Do("LevelSelection.ButtonClicked Level3");
        Assert.True(Play.Shown("LevelLockDialogue"));
        Assert.Equal(1, Play.Find("Level1").transform.localScale.x);
        Assert.Equal(1.1f, Play.Find("Level3").transform.localScale.x);
        Play.Do("LevelSelection.NextButtonFunction");
        Assert.Equal("Level Selection", Engine.scene);

        // Selecting the unlocked Level2 and pressing Next saves Level 2 and starts Game Play.
        Play.Do("LevelSelection.ButtonClicked Level2", "LevelSelection.NextButtonFunction");
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.Equal("Game Play", Engine.scene);
    }
}
