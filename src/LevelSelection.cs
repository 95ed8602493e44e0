/*
 * Runs the level picker. On start it reads the unlocked-level count from PlayerPrefs, fills Levels
 * with the children of LevelsParent, and removes the overlay from each unlocked entry. It then
 * selects the first entry and shows an interstitial ad. Clicking an entry enlarges it and records
 * its LevelNo. Next saves that number and loads gameplay only when it does not exceed the unlocked
 * count; otherwise the lock dialogue opens.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LevelSelection : MonoBehaviour
{
    public GameObject Loading;
    public GameObject LevelLockDiaogue;
    public GameObject LevelsParent;
    public GameObject[] Levels;
    private int UnlockedLevels;
    private int SelectedLevel;
    private float animationSpeed = 0.1f;

    void Start()
    {
        // GetInt returns 0 for a missing key, so a first run stores 1 and one level is always
        // open.
        if (PlayerPrefs.GetInt("UnlockedLevels") == 0)
        {
            PlayerPrefs.SetInt("UnlockedLevels", 1);
        }
        UnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");

        // Must run before UnlockLevels and ButtonClicked, which both read Levels.
        populateArray(Levels,LevelsParent);
        // Hides child 0 on the first UnlockedLevels entries, at most on all of them; with 3 saved,
        // indices 0 to 2 drop their overlay.
        UnlockLevels(Levels,UnlockedLevels);
        // Selecting the first entry sets SelectedLevel before Next can be pressed.
        ButtonClicked(Levels[0]);

        Ads.instance.ShowAdmobInterstitialAd();
    }

    void Update()
    {
      
    }

    public void ButtonClicked(GameObject mObj)
    {
        // All entries go back to scale 1 first, so only the clicked one stays enlarged.
        setArrayDefault(Levels);
        LeanTween.scale(mObj, new Vector3(1.1f, 1.1f, 1.0f), animationSpeed);
        SelectedLevel = mObj.transform.GetComponent<Level>().LevelNo;
        // With 3 unlocked, LevelNo 4 opens the lock dialogue at once.
        if (SelectedLevel <= UnlockedLevels) {
        }
        else
        {

            LevelLockDiaogue.transform.GetComponent<SimpleDialogue>().ShowDialogue();
        }
    }


    public void BackButtonFunction()
    {
        Application.LoadLevel("Vehicle Selection");
    }

    public void NextButtonFunction()
    {
        if (SelectedLevel <= UnlockedLevels)
        {
            // Gameplay reads the chosen level from this key.
            PlayerPrefs.SetInt("Level", SelectedLevel);
            Loading.SetActive(true);
            Application.LoadLevel("Game Play");
        }
        else
        {
            LevelLockDiaogue.transform.GetComponent<SimpleDialogue>().ShowDialogue();
        }
    }
    public void UnlockLevels(GameObject[] mArray, int MaxLevelNo)
    {
        for (int a = 0; a < MaxLevelNo && a < mArray.Length; a++)
        {

            mArray[a].transform.GetChild(0).transform.gameObject.SetActive(false);
        }
    }
    public void setArrayDefault(GameObject[] mArray)
    {
        for (int a = 0; a < mArray.Length; a++)
        {

            // Assigning a Vector2 to localScale leaves z at 0.
            mArray[a].transform.localScale = new Vector2(1.0f, 1.0f);
        }
    }
    public void populateArray(GameObject[] mArray,GameObject mParent)
    {
        for (int a = 0; a < mParent.transform.childCount; a++)
        {


            // Levels needs at least as many slots as LevelsParent has children.
            mArray[a] = mParent.transform.GetChild(a).gameObject;
        }
    }
    public void setArrayFalse(GameObject[] mArray)
    {
        for (int a = 0; a < mArray.Length; a++)
        {
            mArray[a].transform.GetChild(0).transform.gameObject.SetActive(false);
        }
    }

}
