/*
 * Main menu that shows a banner ad on start. Its buttons go to vehicle selection, open the store
 * links held in AdIds, or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {

    public GameObject ExitDialogue;

    // Use this for initialization
    void Start () {
        Ads.instance.ShowAdmobBannerAd();
    }
	
	// Update is called once per frame
	void Update () {
        // GetKey is true on every frame the key is held, so the dialogue is asked to show on each
        // of those frames.
        if (Input.GetKey("escape"))
        {
            ShowExitDialogue();
        }
	}

    public void Play()
    {
            Application.LoadLevel("Vehicle Selection");

    }

    public void MoreApps()
    {
        Application.OpenURL(AdIds.AndroidMoreAppsLink);
        

    }
    public void Rateus()
    {
        Application.OpenURL(AdIds.AndroidRateUsLink);

    }
  
    public void ShowExitDialogue()
    {
        ExitDialogue.transform.GetComponent<SimpleDialogue>().ShowDialogue();
    }

    public void Exit()
    {
        Application.Quit();
    }
}
