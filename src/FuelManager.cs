/*
 * Keeps the fuel bar, the stored Fuel preference and the FuelPoints cache in step. Start raises
 * stored fuel to at least 5 and loads it into the PointBar. The two purchase methods turn cash or
 * gold into fuel units. They show a dialogue when the tank is full or funds run short, and
 * otherwise store the new total, fill the bar and charge. ConsumeFuel spends points only when
 * enough remain.
 */
using UnityEngine;

public class FuelManager : MonoBehaviour {

    public GameEconomy gameEconomy;
    public GameObject FuelBar;
    public GameObject TankFullDialogue;
    public GameObject InsufficientCashDialogue;
    public GameObject InsufficientGoldDialogue;

    public int FuelPoints;

    // Use this for initialization
    void Start () {
        if (PlayerPrefs.GetInt("Fuel") < 5)
        {
            PlayerPrefs.SetInt("Fuel", 5);
        }
        FuelBar.transform.GetComponent<PointBar>().setBarValue(PlayerPrefs.GetInt("Fuel"));
        FuelPoints = FuelBar.transform.GetComponent<PointBar>().Value;
    }
	
	// Update is called once per frame
	void Update () {		
	}


    public void BuyFuelFromCash(int Cash)
    {
        // Fifty cash buy one unit and the remainder is dropped: 120 cash gives 2 units, and the
        // full 120 is charged below.
        int mValue = Cash / 50;

        // Asking for more units than the bar's EmptyValue opens the tank-full dialogue and charges
        // nothing.
        if (mValue > FuelBar.transform.GetComponent<PointBar>().EmptyValue)
        {
            TankFullDialogue.transform.GetComponent<SimpleDialogue>().ShowDialogue();
        }
        else if (gameEconomy.Earning >= Cash) {
            
            // The preference is written from the bar's value before addBars runs, so it holds the
            // expected new total.
            PlayerPrefs.SetInt("Fuel", FuelBar.transform.GetComponent<PointBar>().Value + mValue);
            FuelBar.transform.GetComponent<PointBar>().addBars(mValue);

            gameEconomy.SubtractEarning(Cash);
        }
        else
        {
            InsufficientCashDialogue.transform.GetComponent<SimpleDialogue>().ShowDialogue();
        }

        FuelPoints = FuelBar.transform.GetComponent<PointBar>().Value;
    }


    public void BuyFuelFromGold(int Gold)
    {
        // Ten gold buy one unit, with the same checks and order of steps as the cash purchase.
        int mValue = Gold / 10;
        if (mValue > FuelBar.transform.GetComponent<PointBar>().EmptyValue)
        {
            TankFullDialogue.transform.GetComponent<SimpleDialogue>().ShowDialogue();
        }
        else if(gameEconomy.Gold >= Gold)
        {
            PlayerPrefs.SetInt("Fuel", FuelBar.transform.GetComponent<PointBar>().Value+ mValue);
            FuelBar.transform.GetComponent<PointBar>().addBars(mValue);
            gameEconomy.SubtractGold(Gold);
        }
        else
        {
            InsufficientGoldDialogue.transform.GetComponent<SimpleDialogue>().ShowDialogue();
        }

        FuelPoints = FuelBar.transform.GetComponent<PointBar>().Value;
    }

    public void ConsumeFuel(int mValue)
    {
        // Asking for more than FuelPoints changes nothing, neither the bar nor the stored value.
        if (mValue <= FuelPoints)
        {
            FuelPoints = FuelPoints - mValue;
            FuelBar.transform.GetComponent<PointBar>().setBarValue(FuelPoints);
            // The cache is read back from the bar, so it holds whatever value setBarValue kept.
            FuelPoints = FuelBar.transform.GetComponent<PointBar>().Value;
            PlayerPrefs.SetInt("Fuel", FuelPoints);
        }
    }


}
