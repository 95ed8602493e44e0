/*
 * Holds four counters: Earning, Gold, Points and Star. Start loads them from the Cash, Gold,
 * Points and Star preferences, and they are shown in four text fields. Each Add method raises a
 * counter, saves it and refreshes all four texts. Each Subtract method does the same only when the
 * result stays at zero or above.
 */
using TMPro;
using UnityEngine;

public class GameEconomy : MonoBehaviour {

    public TextMeshProUGUI EarningText;
    public TextMeshProUGUI GoldText;
    public TextMeshProUGUI PointsText;
    public TextMeshProUGUI StarText;
    [HideInInspector]
    public int Earning;
    [HideInInspector]
    public int Gold;
    [HideInInspector]
    public int Points;
    [HideInInspector]
    public int Star;

	// Use this for initialization
	void Start () {
        // Earning is stored under the key Cash. A key that was never written reads as 0.
        Earning = PlayerPrefs.GetInt("Cash");
        Gold= PlayerPrefs.GetInt("Gold");
        Points= PlayerPrefs.GetInt("Points");
        Star= PlayerPrefs.GetInt("Star");
        UpdateUI();
	}

    public void UpdateUI()
    {
        // Concatenating with an empty string turns each integer into its decimal text.
        EarningText.text = string.Empty + Earning;
        GoldText.text = string.Empty + Gold;
        PointsText.text = string.Empty + Points;
        StarText.text = string.Empty + Star;
    }

    public void AddEarning(int value)
    {
        Earning = Earning+ value;
        PlayerPrefs.SetInt("Cash", Earning);
        UpdateUI();
    }

    public void SubtractEarning(int value)
    {
        // A subtraction that would go below zero is ignored without notice: with Earning 30,
        // SubtractEarning(50) leaves 30 and saves nothing.
        if (Earning - value >= 0)
        {
            Earning = Earning - value;
            PlayerPrefs.SetInt("Cash", Earning);
            UpdateUI();
        }       
    }


    public void AddGold(int value)
    {
        // Additions have no upper check and always save and refresh.
        Gold = Gold + value;
        PlayerPrefs.SetInt("Gold", Gold);
        UpdateUI();
    }

    public void SubtractGold(int value)
    {
        if (Gold - value >= 0)
        {
            Gold = Gold - value;
            PlayerPrefs.SetInt("Gold", Gold);
            UpdateUI();
        }
    }


    public void AddPoints(int value)
    {
        Points = Points + value;
        PlayerPrefs.SetInt("Points", Points);
        UpdateUI();
    }

    public void SubtractPoints(int value)
    {
        if (Points - value >= 0)
        {
            Points = Points - value;
            PlayerPrefs.SetInt("Points", Points);
            UpdateUI();
        }
    }


    public void AddStar(int value)
    {
        Star = Star + value;
        PlayerPrefs.SetInt("Star", Star);
        UpdateUI();
    }

    public void SubtractStar(int value)
    {
        if (Star - value >= 0)
        {
            Star = Star - value;
            PlayerPrefs.SetInt("Star", Star);
            UpdateUI();
        }
    }
}
