/*
 * Runs one play session. Awake activates the level and vehicle chosen by saved preferences, places
 * the vehicle at the level's start point and loads the level's time limit and clear targets. Each
 * frame counts the time down. Once time runs out, or earnings or delivered passengers reach their
 * targets, it saves the session results to PlayerPrefs and loads the "Game Over" scene. The Bus
 * calls AddCash, AddPassenger, CarryPassenger and UnCarryPassenger as passengers board and leave,
 * while UI handlers forward pick-up, drop, camera, pause and scene commands to the active Bus and
 * to the Ads singleton.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GameManager : MonoBehaviour {

    public Camera MainCamera;
    public GameObject[] Vehicles;
    public GameObject[] Levels;
    [HideInInspector]
    public GameObject vehicle;
    [HideInInspector]
    public GameObject level;
    public GameObject PickPassengerDialogue;
    public GameObject DropPassengerDialogue;
    public GameObject PassengersFullDialogue;
    public GameObject PauseDialogue;
    public TextMeshProUGUI PassengersText;
    public TextMeshProUGUI EarningText;
    public TextMeshProUGUI TimeText;
    [HideInInspector]
    public float totalTime;
    float levelTime;
    float levelClearEarning;
    float levelClearPassenger;
    /// <summary>
    /// Delivered passengers, compared against levelClearPassenger in Update.
    /// </summary>
    int totalPassengers;
    int totalEarning;
    /// <summary>
    /// Passengers currently aboard, shown in PassengersText.
    /// </summary>
    int carryPassengers;
    bool gamePause;
    [HideInInspector]
    public RCC_CarControllerV3 currentCarController;
    // Use this for initialization
    void Awake () {
        // The Level and Vehicle prefs are 1-based, so a stored 1 selects element 0. Next level
        // after the last one plays the last one again.
        PlayerPrefs.SetInt("Level", Mathf.Min(PlayerPrefs.GetInt("Level"), Levels.Length));
        // Reads the pref again after the clamp; with 5 levels and a stored 7, it becomes 5 and
        // selects Levels[4].
        Levels[PlayerPrefs.GetInt("Level") - 1].SetActive(true);
        Vehicles[PlayerPrefs.GetInt("Vehicle") - 1].SetActive(true);
        level = Levels[PlayerPrefs.GetInt("Level") - 1];
        vehicle = Vehicles[PlayerPrefs.GetInt("Vehicle") - 1];
        currentCarController = vehicle.transform.GetComponent<RCC_CarControllerV3>();
        // Needs level and vehicle assigned above, since it reads the GameLevel and moves the
        // vehicle.
        setLevelValues();
    }

    void setLevelValues ()
    {
        // levelTotalTime is read again in SaveLevelData to work out the elapsed time.
        totalTime = level.transform.GetComponent<GameLevel>().levelTotalTime;
        levelClearEarning = level.transform.GetComponent<GameLevel>().levelClearEarning;
        levelClearPassenger = level.transform.GetComponent<GameLevel>().levelClearPassenger;
        vehicle.transform.position = level.transform.GetComponent<GameLevel>().StartPoint.transform.position;
        vehicle.transform.rotation = level.transform.GetComponent<GameLevel>().StartPoint.transform.rotation;
        EarningText.text = "" + totalEarning;
        PassengersText.text = "" + totalPassengers;
    }
	// Use this for initialization
	void Start () {
        Ads.instance.HideAdmobBannerAd();

    }
	
	// Update is called once per frame
	void Update () {
        // The countdown runs before the checks, so reaching zero this frame ends the level in the
        // same frame.
        TimeCounter();
        // The first check that holds saves results once and loads the Game Over scene; reaching
        // either target counts as a clear, and running out of time as a loss.
        if (totalTime <= 0)
        {
            SaveLevelData("GameOver");
            // The same scene follows a win or a loss; the saved LevelStatus tells which.
            Application.LoadLevel("Game Over");
        }
        else if (totalEarning>= levelClearEarning)
        {
            SaveLevelData("LevelClear");
            Application.LoadLevel("Game Over");
        }
        else if (totalPassengers >= levelClearPassenger)
        {
            SaveLevelData("LevelClear");
            Application.LoadLevel("Game Over");
        }
    }

    public void AddCash (int mCash)
    {
        // The session total is added to the saved Cash only when SaveLevelData runs.
        totalEarning += mCash;
        EarningText.text = ""+ totalEarning;
    }

    public void AddPassenger ()
    {
        totalPassengers += 1;
    }

    public void CarryPassenger ()
    {
        carryPassengers += 1;
        PassengersText.text = "" + carryPassengers;
    }

    public void UnCarryPassenger()
    {
        carryPassengers -= 1;
        PassengersText.text = "" + carryPassengers;
    }

    void TimeCounter ()
    {
        if (gamePause==false)
        {
            // Time.deltaTime is the seconds since the last frame.
            totalTime -= Time.deltaTime;
            // The casts bind before / and %, so 125.7 becomes 125 and shows "2 : 5", with seconds
            // not zero-padded.
            TimeText.text = "" + (int)totalTime / 60 + " : " + (int)totalTime % 60;
        }
    }
     void SaveLevelData (string LevelStatus)
    {
        // Elapsed seconds are the limit minus the time left, truncated; with a limit of 180 and
        // 42.6 left, 137.4 becomes 137.
        int levelTime = (int)(level.transform.GetComponent<GameLevel>().levelTotalTime - totalTime);
        // Cash builds up across sessions, while the three keys below are overwritten on each save.
        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + totalEarning);

        PlayerPrefs.SetInt("TotalLevelEarning", totalEarning);
        PlayerPrefs.SetInt("TotalLevelPassengers", totalPassengers);
        PlayerPrefs.SetInt("TotalLevelTime", levelTime);

        PlayerPrefs.SetString("LevelStatus", LevelStatus);
    }

    public void GamePause ()
    {
        // Only the countdown stops; the target checks in Update keep running.
        gamePause = true;
        PauseDialogue.SetActive(true);
        Ads.instance.ShowUnityAd();
    }

    public void GameResume ()
    {
        gamePause = false;
        PauseDialogue.SetActive(false);
    }

    public void GameRestart ()
    {
        Application.LoadLevel("Game Play");
        Ads.instance.ShowAdmobInterstitialAd();
    }

    public void MainMenu ()
    {
        Application.LoadLevel("Vehicle Selection");
        Ads.instance.ShowAdmobInterstitialAd();
    }

    public void ChangeCamera ()
    {
        // The active vehicle must carry a Bus component.
        vehicle.transform.GetComponent<Bus>().ChangeCamera();
    }

    public void ShowPassengerPickUpDialogue ()
    {
        PickPassengerDialogue.transform.GetComponent<SimpleDialogue>().ShowDialogue();
    }

    public void HidePassengerPickUpDialogue()
    {
        PickPassengerDialogue.transform.GetComponent<SimpleDialogue>().HideDialogue();
    }

    public void ShowPassengerDropDialogue()
    {
        DropPassengerDialogue.transform.GetComponent<SimpleDialogue>().ShowDialogue();
    }

    public void HidePassengerDropDialogue()
    {
        DropPassengerDialogue.transform.GetComponent<SimpleDialogue>().HideDialogue();
    }

    public void PickPassengers ()
    {
        vehicle.transform.GetComponent<Bus>().GetPassengers();
    }

    public void DropPassengers ()
    {
        vehicle.transform.GetComponent<Bus>().DropPassengers();
    }

    public void PickOrDropPassenger ()
    {
        // The stop is the one the bus entered last.
        if (vehicle.transform.GetComponent<Bus>().BusStop.transform.GetComponent<BusStop>().stop == BusStop.StopType.Pickup)
        {
            PickPassengers();
        }
        else
        {
            DropPassengers();
        }
    }

    public void ShowPassengersFullDialogue ()
    {
        PassengersFullDialogue.transform.GetComponent<SimpleDialogue>().ShowDialogue();
    }
}
