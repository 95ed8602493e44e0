/*
 * Runs a level. Awake activates the chosen level and vehicle objects, caches the vehicle's car
 * controller and Vehicle component, and sets the starting fuel and time. Each frame it burns fuel
 * while the engine runs, shows the seated passengers and counts time down. Its other methods show
 * dialogues and pass pick and drop requests to the current bus stop or to the vehicle.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {


    public GameObject[] Vehicles;
    public GameObject[] Levels;

    public GameObject vehicle;
    public GameObject level;

    public GameObject BusStopDialogue;
    public GameObject PickPassengerDialogue;
    public GameObject DropPassengerDialogue;
    public GameObject GameOverDialogue;
    public Text TestingText;
    public Text PassengersText;
    public Text EarningText;
    public Text TimeText;
    public GameObject FuelBar;

    [HideInInspector]
    public int earnings;
    [HideInInspector]
    public int points;
    [HideInInspector]
    public float totalFuel;
    [HideInInspector]
    public float totalTime = 0;

    public RCC_CarControllerV3 currentCarController;
    public Vehicle VehicleScript;

    void Awake()
    {
        // Both preferences are written as 1 right before they are read, so the first level and the
        // first vehicle are the ones activated.
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetInt("Vehicle", 1);

        // Stored numbers start at 1, hence the minus one for array indexes.
        Levels[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
        Vehicles[PlayerPrefs.GetInt("Vehicle") - 1].SetActive(true);

        level = Levels[PlayerPrefs.GetInt("Level") - 1];
        vehicle= Vehicles[PlayerPrefs.GetInt("Vehicle") - 1];

        currentCarController = vehicle.transform.GetComponent<RCC_CarControllerV3>();
        VehicleScript = vehicle.transform.GetComponent<Vehicle>();


        setLevelValues();
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (currentCarController.engineRunning)
        {
            ConsumeFuel();
        }

        PassengersText.text = string.Empty + VehicleScript.NoOfOccupySeats;

        TimeCounter();       
    }

    void ConsumeFuel()
    {
        // Fuel falls by one per second of engine time, so the starting 1400 lasts about 1400
        // seconds.
        totalFuel = totalFuel - Time.deltaTime;


        // The bar is set only while the whole part is a multiple of 100: from 1300.0 to 1300.99 it
        // shows 13, and then it stays put until fuel reaches 1200.
        if ((int)totalFuel% 100 ==0)
        {
            FuelBar.transform.GetComponent<PointBar>().setBarValue((int)totalFuel/100);
        }
                
    }

    


    void TimeCounter()
    {
        totalTime = totalTime - Time.deltaTime;

        // Shows minutes and seconds without zero padding, so 125 seconds reads 2 : 5.
        TimeText.text =(int)totalTime/60+ " : " + (int)totalTime%60;
    }

    
    public void ShowBusStopDialogue()
    {
        BusStopDialogue.transform.GetComponent<SimpleDialogue>().ShowDialogue();
    }

    public void HideBusStopDialogue()
    {
        BusStopDialogue.transform.GetComponent<SimpleDialogue>().HideDialogue();
    }

    public void ShowPickAndDropDialogue()
    {
        // Relies on VehicleScript.BusStop, which the Vehicle sets when it enters a trigger tagged
        // BusStop.
        if (VehicleScript.BusStop.transform.GetComponent<BusStop>().stop == BusStop.StopType.Pickup)
        {
            ShowPickPassengerDialogue();            
        }
        else
        {
            ShowDropPassengerDialogue();
        }
    }

    public void ShowPickPassengerDialogue()
    {
        PickPassengerDialogue.transform.GetComponent<SimpleDialogue>().ShowDialogue();
    }

    public void ShowDropPassengerDialogue()
    {
        DropPassengerDialogue.transform.GetComponent<SimpleDialogue>().ShowDialogue();
    }

    public void PickPassengers()
    {
        VehicleScript.BusStop.transform.GetComponent<BusStop>().DispatchPassengers();
    }



    public void DropPassengers()
    {
        vehicle.transform.GetComponent<Vehicle>().DropPassengers();
    }

    void setLevelValues()
    {
        EarningText.text = string.Empty + PlayerPrefs.GetInt("Cash");

        totalFuel= 1400;
        // Level time starts at 300 seconds, five minutes.
        totalTime = 300;

        int mLvlNum = PlayerPrefs.GetInt("Level");

        switch (mLvlNum)
        {
            case 1:
            break;
        }
    }
}
