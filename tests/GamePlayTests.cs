/*
 * Drives the Game Play scene, and the Vehicle Selection camera, through Play. Each case saves
 * prefs, starts the scene, and runs clicks, drives and waits as commands. It then checks labels,
 * shown panels, component fields and saved prefs. Play.Start saves Level and Vehicle as 1 before
 * the prefs delegate runs, so a case that sets either overrides that.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class GamePlayTests
{
    /// <summary>
    /// Reads the text of the TextMeshPro label on the named object, such as Time, Cash or Gold.
    /// </summary>
    static string Text(string name) => Play.Get<TMPro.TextMeshProUGUI>(name).text;

    [Fact]
    public void ASessionStartsTheSavedLevelAndVehicleAndRunsTheClock()
    {
        Play.Start("Game Play", () => { PlayerPrefs.SetInt("Level", 2); PlayerPrefs.SetInt("Vehicle", 3); });
        Assert.True(Play.Find("Level2").activeSelf && Play.Find("Bus3").activeSelf);
        Assert.False(Play.Find("Level1").activeSelf || Play.Find("Bus1").activeSelf);
        Assert.Equal(-10, Play.Find("Bus3").transform.position.z);
        // The clock reads 2 : 59 after the first frame; while paused a waited second leaves it
        // there, and after resuming one second passes.
        Assert.Equal("2 : 59", Text("Time"));

        // Pausing prints a video ad request, which Play.Do returns as captured console output.
        Assert.Contains("ad: video", Play.Do("GameManager.GamePause", "wait 1"));
        Assert.Equal("2 : 59", Text("Time"));
        Assert.True(Play.Shown("PauseDialogue"));
        Play.Do("GameManager.GameResume", "wait 1");
        Assert.Equal("2 : 58", Text("Time"));
        Assert.False(Play.Shown("PauseDialogue"));

        // Restart reloads Game Play with the clock back at 2 : 59, while MainMenu from gameplay
        // goes to Vehicle Selection.
        Play.Do("GameManager.GameRestart");
        Assert.Equal("Game Play", Engine.scene);
        Assert.Equal("2 : 59", Text("Time"));
        Play.Do("GameManager.MainMenu");
        Assert.Equal("Vehicle Selection", Engine.scene);
    }

    [Fact]
    public void TimeOutFailsTheLevelAndEachTargetReachedExactlyClearsIt()
    {
        // Cash 100 plus 399 earned gives the saved 499. The 399 falls one short of the 400 target,
        // so after 120 seconds the level ends as GameOver, with the earning and the time saved.
        Play.Start("Game Play", () => PlayerPrefs.SetInt("Cash", 100));
        Play.Get<GameManager>("GameManager").AddCash(399);
        Play.Do("wait 120");
        Assert.Equal("Game Over", Engine.scene);
        Assert.Equal("GameOver", PlayerPrefs.GetString("LevelStatus"));
        Assert.Equal(499, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(399, PlayerPrefs.GetInt("TotalLevelEarning"));
        Assert.Equal(120, PlayerPrefs.GetInt("TotalLevelTime"));

        // Play.Start clears prefs, so each round below starts from zero cash and no passengers.
        Play.Start("Game Play");
        Play.Get<GameManager>("GameManager").AddCash(400);
        Play.Do("wait 0.02");
        Assert.Equal("LevelClear", PlayerPrefs.GetString("LevelStatus"));
        Assert.Equal("Game Over", Engine.scene);

        Play.Start("Game Play");
        for (int i = 0; i < 3; i++) Play.Get<GameManager>("GameManager").AddPassenger();
        Play.Do("wait 0.02");
        Assert.Equal("LevelClear", PlayerPrefs.GetString("LevelStatus"));
        Assert.Equal(3, PlayerPrefs.GetInt("TotalLevelPassengers"));

        Play.Start("Game Play");
        Play.Get<GameManager>("GameManager").AddCash(400);
        for (int i = 0; i < 3; i++) Play.Get<GameManager>("GameManager").AddPassenger();
        Play.Do("wait 0.02");
        // Meeting both targets at once still saves cash of 400 from a start of zero.
        Assert.Equal(400, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void FuelIsBoughtWithCashOrGoldWithinTheTankAndConsumed()
    {
        // The tank starts at 5 points. Paying 300 is refused with TankFullDialogue and changes
        // nothing, while paying 250 fills the tank to 10 and leaves 150 cash. After burning 5, a
        // 200 purchase fails against 150 cash and 30 gold fails against 20. Paying 20 gold raises
        // the tank to 7 and leaves 0 gold.
        Play.Start("Game Play", () => { PlayerPrefs.SetInt("Cash", 400); PlayerPrefs.SetInt("Gold", 20); });
        var fuel = Play.Get<FuelManager>("FuelManager");
        Assert.Equal(5, fuel.FuelPoints);
        Play.Do("drive GasStation1");
        Assert.True(Play.Shown("FuelDialogue"));

        Play.Do("FuelManager.BuyFuelFromCash 300");
        Assert.True(Play.Shown("TankFullDialogue"));
        Assert.Equal(5, fuel.FuelPoints);
        Assert.Equal("400", Text("Cash"));

        Play.Do("FuelManager.BuyFuelFromCash 250");
        Assert.Equal(10, fuel.FuelPoints);
        Assert.Equal(10, PlayerPrefs.GetInt("Fuel"));
        Assert.Equal(150, PlayerPrefs.GetInt("Cash"));
        Assert.True(fuel.FuelBar.GetComponent<PointBar>().Bars.All(b => b.activeSelf));

        Play.Do("FuelManager.ConsumeFuel 5");
        Assert.Equal(5, PlayerPrefs.GetInt("Fuel"));
        Assert.Equal(5, fuel.FuelBar.GetComponent<PointBar>().EmptyValue);
        Play.Do("FuelManager.BuyFuelFromCash 200");
        Assert.True(Play.Shown("InsufficientCashDialogue"));
        Play.Do("FuelManager.BuyFuelFromGold 30");
        Assert.True(Play.Shown("InsufficientGoldDialogue"));
        Play.Do("FuelManager.BuyFuelFromGold 20");
        Assert.Equal(7, fuel.FuelPoints);
        Assert.Equal("0", Text("Gold"));

        // Driving away from the gas station hides the fuel dialogue again.
        Play.Do("drive StartPoint1");
        Assert.False(Play.Shown("FuelDialogue"));
    }

    [Fact]
    public void TheEconomyAddsSubtractsNeverBelowZeroSavesAndShows()
    {
        // Cash 100 plus 50 is 150. Subtracting 200 is more than is held and leaves 150, while
        // subtracting 150 reaches 0. Gold 5 minus 6 likewise stays at 5, points 3 minus 1 give 2,
        // and stars 2 minus 3 stay at 2.
        Play.Start("Game Play", () => PlayerPrefs.SetInt("Cash", 100));
        var economy = Play.Get<GameEconomy>("GameEconomy");
        Assert.Equal("100", Text("Cash"));
        economy.AddEarning(50);
        economy.SubtractEarning(200);
        Assert.Equal(150, PlayerPrefs.GetInt("Cash"));
        economy.SubtractEarning(150);
        Assert.Equal("0", Text("Cash"));
        economy.AddGold(5);
        economy.SubtractGold(6);
        economy.AddPoints(3);
        economy.SubtractPoints(1);
        economy.AddStar(2);
        economy.SubtractStar(3);
        Assert.Equal(new[] { 5, 2, 2 }, new[] { "Gold", "Points", "Star" }.Select(PlayerPrefs.GetInt));
        // The star count is saved under Star but shown on the label named Stars.
        Assert.Equal(new[] { "5", "2", "2" }, new[] { "Gold", "Points", "Stars" }.Select(Text));
    }

    [Fact]
    public void CamerasCycleFollowTheBusAndTheShowroomCameraOrbits()
    {
        Play.Start("Game Play");
        // Bus1 starts with its first camera active; one ChangeCamera moves to the second, and two
        // more wrap back to the first.
        var cameras = Play.Get<Bus>("Bus1").Cameras;
        Play.Do("GameManager.ChangeCamera");
        Assert.Equal(new[] { false, true, false }, cameras.Select(c => c.activeSelf));
        Play.Do("GameManager.ChangeCamera", "GameManager.ChangeCamera");
        Assert.Equal(new[] { true, false, false }, cameras.Select(c => c.activeSelf));

        var carCamera = Play.Get<RCC_Camera>("CarCamera");
        // Each click is recorded as (distance, height): three presets, with the fourth click back
        // at 7 and 3. The clicks run only when ToArray enumerates the lazy query.
        var presets = new[] { "SwitchCamera.ChangeCamera", "SwitchCamera.ChangeCamera", "SwitchCamera.ChangeCamera", "SwitchCamera.ChangeCamera" }
            .Select(click => { Play.Do(click); return (carCamera.distance, carCamera.height); });
        Assert.Equal(new[] { (7f, 3f), (7f, 5f), (9f, 3f), (7f, 3f) }, presets.ToArray());
        Play.Do("drive PickupStop1");
        Assert.Equal((3f, 23f), (carCamera.transform.position.y, carCamera.transform.position.z));
        Assert.Equal(30, Play.Find("MiniMap").transform.position.z);

        Play.Start("Vehicle Selection");
        var orbit = Play.Get<DragMouseOrbit>("Camera");
        // With a 1 by 1 box named Wall at z -2.5 on layer 8, one frame leaves the orbit camera at
        // z -3.
        var wall = Scenes.Box(Scenes.Make("Wall", z: -2.5f), 1, 1);
        wall.layer = 8;
        Engine.Frame();
        Assert.Equal(-3, orbit.transform.position.z, 3);
        wall.layer = 0;
        // Holding mouse 0 for one frame, with Mouse X at 1 and a scroll of 0.2, gives distance 4
        // and a yaw of 12 degrees.
        Input.held.Add("mouse 0");
        Input.axes["Mouse X"] = 1;
        Input.axes["Mouse ScrollWheel"] = 0.2f;
        Engine.Frame();
        Assert.Equal(4, orbit.distance, 3);
        Assert.Equal(12, orbit.transform.eulerAngles.y, 2);
    }

    [Theory]
    [InlineData("Steering", 2, "SteeringControls")]
    [InlineData("Tilt", 1, "TiltControls")]
    [InlineData("Arrow", 0, "ArrowControls")]
    public void TheSavedControlTypeShowsItsPanelAndDrivesTheMobileButtons(string type, int controller, string panel)
    {
        // Each saved Controls string selects the RCC_MobileButtons controller index and the one
        // control panel shown, and the gas and brake buttons sit under that panel.
        Play.Start("Game Play", () => PlayerPrefs.SetString("Controls", type));
        var buttons = Play.Get<RCC_MobileButtons>("MobileButtons");
        Assert.Equal(controller, buttons.controller);
        Assert.Equal(new[] { panel }, new[] { "SteeringControls", "TiltControls", "ArrowControls" }.Where(Play.Shown));
        Assert.Equal(panel, buttons.gasButton.transform.parent.gameObject.name);
        Assert.Equal(panel, buttons.brakeButton.transform.parent.gameObject.name);
    }
}
