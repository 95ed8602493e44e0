/*
 * Exercises LevelManager in a scene the test assembles itself. Build registers a builder for a
 * Level Manager scene, saves Level 2 and Cash 70, loads the scene and runs one frame. DriveTo
 * moves the vehicle onto a named place and runs a frame. The test then calls the manager's
 * dialogue and passenger methods directly, in stop order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelManagerTests
{
    // No scene the code loads holds a LevelManager, so this one is built as a scene would be: the
    // example's levels, and a vehicle whose BusStop-facing Bus gives the stops its Door1.
    static LevelManager Build()
    {
        // The builder lambda sets this only when LoadScene runs it, so it is filled by the time
        // Build returns it.
        LevelManager manager = null;
        SceneManager.builders["Level Manager"] = () =>
        {
            var canvas = Scenes.Make("Canvas");
            manager = Scenes.Make("LevelManager").AddComponent<LevelManager>();
            manager.Levels = new[] { Scenes.MakeLevel(1, null, null), Scenes.MakeLevel(2, null, null) };
            var vehicle = Scenes.Box(Scenes.Make("Vehicle1", active: false), 2, 5);
            vehicle.AddComponent<RCC_CarControllerV3>();
            // The chained assignment gives Vehicle and Bus the same Door1 object, a child of the
            // vehicle.
            vehicle.AddComponent<Vehicle>().Door1 = vehicle.AddComponent<Bus>().Door1 = Scenes.Make("Door1", vehicle, 1.6f);
            manager.Vehicles = new[] { vehicle, Scenes.Make("Vehicle2", active: false) };
            manager.BusStopDialogue = Scenes.Dialogue("BusStopDialogue", canvas, "Bus stop");
            manager.PickPassengerDialogue = Scenes.Dialogue("PickPassengerDialogue", canvas, "Pick passengers");
            manager.DropPassengerDialogue = Scenes.Dialogue("DropPassengerDialogue", canvas, "Drop passengers");
            manager.GameOverDialogue = Scenes.Dialogue("GameOverDialogue", canvas, "Game over");
            manager.TestingText = Scenes.Make("Testing", canvas).AddComponent<Text>();
            manager.PassengersText = Scenes.Make("Passengers", canvas).AddComponent<Text>();
            manager.EarningText = Scenes.Make("Earning", canvas).AddComponent<Text>();
            manager.TimeText = Scenes.Make("Time", canvas).AddComponent<Text>();
            manager.FuelBar = Scenes.MakeBar("FuelBar", canvas, 14);
            // This runs after MakeLevel(1, ...) above and expects that level to hold PickupStop1.
            Play.Get<BusStop>("PickupStop1").Bus = vehicle;
        };
        // Build does not go through Play.Start, so it clears prefs itself.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Level", 2);
        PlayerPrefs.SetInt("Cash", 70);
        SceneManager.LoadScene("Level Manager");
        Engine.Frame();
        return manager;
    }

    static void DriveTo(LevelManager manager, string place)
    {
        // Moves the vehicle straight onto the place, then runs one frame so the scripts see the
        // new position.
        manager.vehicle.transform.position = Play.Find(place).transform.position;
        Engine.Frame();
    }

    [Fact]
    public void LevelManagerRunsLevelOneFuelClockStopsAndPassengers()
    {
        var manager = Build();
        // Level1 is the active one even though Level is saved as 2.
        Assert.True(Play.Find("Level1").activeSelf && Play.Find("Vehicle1").activeSelf);
        Assert.False(Play.Find("Level2").activeSelf);
        Assert.Equal("70", manager.EarningText.text);
        Assert.Equal("4 : 59", manager.TimeText.text);

        // With the engine off, a second passes with the fuel still at 1400; once engineRunning is
        // set, a second burns about one unit.
        Play.Do("wait 1");
        Assert.Equal(1400, manager.totalFuel);
        manager.currentCarController.engineRunning = true;
        Play.Do("wait 1");
        Assert.Equal(1399, manager.totalFuel, 1);
        // Fuel of 1300.5 shows as 13 of the bar's 14 segments after one frame.
        manager.totalFuel = 1300.5f;
        Engine.Frame();
        Assert.Equal(13, manager.FuelBar.GetComponent<PointBar>().Value);

        DriveTo(manager, "PickupStop1");
        manager.ShowBusStopDialogue();
        manager.ShowPickAndDropDialogue();
        Assert.True(Play.Shown("BusStopDialogue") && Play.Shown("PickPassengerDialogue"));
        manager.PickPassengers();
        // Picking aims the stop's first passenger at the bus's Door1; boarding it through
        // VehicleScript and running one frame shows one passenger.
        var passenger = Play.Get<Passenger>("Passenger1.1");
        Assert.Same(Play.Find("Door1").transform, passenger.target);

        manager.VehicleScript.PickPassengers(passenger.gameObject);
        Engine.Frame();
        Assert.Equal("1", manager.PassengersText.text);
        DriveTo(manager, "DropOffStop1");
        manager.ShowPickAndDropDialogue();
        Assert.True(Play.Shown("DropPassengerDialogue"));
        // Dropping makes the boarded passenger active again and aims it at DropOffTarget1.
        manager.DropPassengers();
        Assert.True(passenger.gameObject.activeSelf);
        Assert.Same(Play.Find("DropOffTarget1").transform, passenger.target);
    }
}
