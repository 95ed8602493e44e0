/*
 * Follows passengers through the Game Play scene. The bus is driven onto a stop, a GameManager
 * click picks or drops passengers, and waited seconds let them walk. The seat counts, the carried
 * count and the earning labels are then read.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PassengerTests
{
    /// <summary>
    /// Read the TextMeshPro labels showing passengers carried and earning.
    /// </summary>
    static string Carried() => Play.Get<TMPro.TextMeshProUGUI>("Passengers").text;
    static string Earning() => Play.Get<TMPro.TextMeshProUGUI>("Earning").text;

    [Fact]
    public void PickedPassengersWalkToTheDoorOneASecondAndFillTheSeats()
    {
        Play.Start("Game Play");
        var bus = Play.Get<Bus>("Bus1");
        Play.Do("drive PickupStop1");
        Assert.True(Play.Shown("PickPassengerDialogue"));

        // Boarding takes one passenger a second: one seat is taken after 1.5 seconds and three
        // after 4.5. That leaves no empty seat, and every boarded passenger is hidden.
        Play.Do("GameManager.PickPassengers", "wait 1.5");
        Assert.Equal(1, bus.NoOfOccupySeats);
        Play.Do("wait 3");
        Assert.Equal("3", Carried());
        Assert.Equal(0, bus.NoOfEmptySeats);
        Assert.All(bus.Passengers, p => Assert.False(p.activeSelf));

        Play.Do("drive StartPoint1");
        Assert.False(Play.Shown("PickPassengerDialogue"));
    }

    [Fact]
    public void TooFewSeatsOpenThePassengersFullDialogue()
    {
        Play.Start("Game Play", () => PlayerPrefs.SetInt("Level", 2));
        // Level 2's stop holds four passengers, more than Bus1 has seats for, so the dialogue
        // opens and no one boards.
        Play.Do("drive PickupStop2", "GameManager.PickPassengers", "wait 6");
        Assert.True(Play.Shown("PassengersFullDialogue"));
        Assert.Equal(0, Play.Get<Bus>("Bus1").NoOfOccupySeats);
    }

    [Fact]
    public void DroppedPassengersPayWalkToTheTargetAndCountAsDelivered()
    {
        Play.Start("Game Play", () => { PlayerPrefs.SetInt("Level", 2); PlayerPrefs.SetInt("Vehicle", 2); });
        var bus = Play.Get<Bus>("Bus2");
        Play.Do("drive PickupStop2", "GameManager.PickPassengers", "wait 6", "drive DropOffStop2");
        Assert.True(Play.Shown("DropPassengerDialogue"));

        // Right after two drop calls, carried reads 3 and earning 50; six seconds later all four
        // are delivered, for 400 in total.
        Play.Do("GameManager.DropPassengers", "GameManager.DropPassengers");
        Assert.Equal("3", Carried());
        Assert.Equal("50", Earning());
        Assert.Same(Play.Find("DropOffTarget2").transform, Play.Get<Passenger>("Passenger2.1").target);
        Play.Do("wait 6");
        Assert.Equal("0", Carried());
        Assert.Equal("400", Earning());
        Assert.All(Enumerable.Range(1, 4), i => Assert.False(Play.Find("Passenger2." + i).activeSelf));
        var walker = Scenes.MakePassenger("Walker", Play.Find("Level2"), 0, 0).GetComponent<Passenger>();
        // A passenger at the origin walking toward x 1 ends up facing y 90 degrees.
        walker.MoveTowards(Scenes.Make("Spot", x: 1));
        Play.Do("wait 2");
        Assert.Equal(90, walker.transform.eulerAngles.y, 2);

        // Stray is not in the stop's list and tests false after the next pick, while Late, the
        // stop's only passenger, boards.
        var stray = Scenes.MakePassenger("Stray", Play.Find("Level2"), -10, 60);
        var stop = Play.Get<BusStop>("PickupStop2");
        stop.Passengers = new[] { Scenes.MakePassenger("Late", Play.Find("Level2"), 3.5f, 30) };
        stop.NoOfPassengers = 1;
        Play.Do("drive PickupStop2", "GameManager.PickPassengers", "wait 2");
        Assert.False(stray);
        Assert.Equal(1, bus.NoOfOccupySeats);

        // After 180 seconds the level ends and saves four delivered passengers and 400 earned;
        // Late, still on board, adds to neither.
        Play.Do("wait 180");
        Assert.Equal(4, PlayerPrefs.GetInt("TotalLevelPassengers"));
        Assert.Equal(400, PlayerPrefs.GetInt("TotalLevelEarning"));
    }

    [Fact]
    public void PickOrDropPicksUpAtAPickupStopAndDropsOffAtADropOffStop()
    {
        Play.Start("Game Play");
        // PickOrDropPassenger picks up three at PickupStop1, and at DropOffStop1 drops one at once
        // for 50.
        Play.Do("drive PickupStop1", "GameManager.PickOrDropPassenger", "wait 4");
        Assert.Equal("3", Carried());
        Play.Do("drive DropOffStop1", "GameManager.PickOrDropPassenger");
        Assert.Equal("2", Carried());
        Assert.Equal("50", Earning());
    }
}
