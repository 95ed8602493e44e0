/*
 * Shows the end-of-level screen picked by the stored "LevelStatus" string by playing a sound,
 * showing a panel and an ad. Its buttons then reload a scene, and NextLevel advances the stored
 * "Level" first.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
    public GameObject LevelCleared;
    public GameObject LevelFailed;
    public AudioSource LevelCompleteSound;
    public AudioSource LevelFailSound;

    void Start()
    {
        // Any status other than "GameOver" or "LevelClear" shows no panel and no ad.
        if (PlayerPrefs.GetString("LevelStatus") == "GameOver")
        {
            LevelFailSound.Play();
            LevelFailed.SetActive(true);
            Ads.instance.ShowAdmobInterstitialAd();
        }
        else if (PlayerPrefs.GetString("LevelStatus") == "LevelClear")
        {
            LevelCompleteSound.Play();
            LevelCleared.SetActive(true);
            // Unlocks up to the level after the one just played; a replay unlocks nothing more.
            PlayerPrefs.SetInt("UnlockedLevels", Mathf.Max(PlayerPrefs.GetInt("UnlockedLevels"), PlayerPrefs.GetInt("Level") + 1));
            Ads.instance.ShowUnityAd();
        }

    }

    public void RestartLevel()
    {
        // Leaves the stored "Level" unchanged, unlike NextLevel.
        Application.LoadLevel("Game Play");
    }

    public void MainMenu()
    {
        Ads.instance.ShowAdmobInterstitialAd();
        Application.LoadLevel("Main Menu");
    }

    public void NextLevel()
    {
        Ads.instance.ShowAdmobInterstitialAd();

        // Adds one with no upper limit here, e.g. 3 becomes 4.
        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);

        Application.LoadLevel("Game Play");
    }
}
