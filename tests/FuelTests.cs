using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FuelTests
{
    static GameObject Make<T>(string name) where T : Component, new()
    {
        var go = new GameObject(name);
        go.AddComponent<T>();
        return go;
    }

    [Fact]
    public void FuelIsBoughtWithCashWithinTheTank()
    {
        FuelManager fuel = null;
        SceneManager.builders["fuel"] = () =>
        {
            var economy = new GameObject("GameEconomy").AddComponent<GameEconomy>();
            economy.EarningText = economy.GoldText = economy.PointsText = economy.StarText = new GameObject("Text").AddComponent<TextMeshProUGUI>();
            var bar = new GameObject("FuelBar").AddComponent<PointBar>();
            bar.Bars = new GameObject[10];
            for (int a = 0; a < 10; a++) bar.Bars[a] = new GameObject("Fuel");
            fuel = new GameObject("FuelManager").AddComponent<FuelManager>();
            fuel.gameEconomy = economy;
            fuel.FuelBar = bar.gameObject;
            fuel.TankFullDialogue = Make<SimpleDialogue>("TankFull");
            fuel.InsufficientCashDialogue = Make<SimpleDialogue>("InsufficientCash");
            fuel.InsufficientGoldDialogue = Make<SimpleDialogue>("InsufficientGold");
            fuel.TankFullDialogue.SetActive(false);
            fuel.InsufficientCashDialogue.SetActive(false);
        };
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Cash", 400);
        SceneManager.LoadScene("fuel");
        Engine.Frame();
        Assert.Equal(5, fuel.FuelPoints);

        fuel.BuyFuelFromCash(300);
        Assert.True(fuel.TankFullDialogue.activeSelf);
        Assert.Equal(400, fuel.gameEconomy.Earning);

        fuel.BuyFuelFromCash(250);
        Assert.Equal(10, fuel.FuelPoints);
        Assert.Equal(10, PlayerPrefs.GetInt("Fuel"));
        Assert.Equal(150, PlayerPrefs.GetInt("Cash"));

        fuel.FuelBar.GetComponent<PointBar>().setBarValue(5);
        fuel.BuyFuelFromCash(200);
        Assert.True(fuel.InsufficientCashDialogue.activeSelf);
        Assert.Equal(150, fuel.gameEconomy.Earning);
    }
}
