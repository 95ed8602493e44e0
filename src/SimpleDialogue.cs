using UnityEngine;

using UnityEngine.UI;
using TMPro;

/// <summary>
/// Shows and hides itself with a scale tween over animationSpeed seconds.
/// </summary>
public class SimpleDialogue : MonoBehaviour {

	public GameObject GoBackInterface;
	public GameObject TitleObj;
	public GameObject ContentObj;
	float animationSpeed = .3f;
	// Use this for initialization
	void Start () {
	}
	void  OnEnable (){
	}
	void  OnDisable (){

	}
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Unlike SetDialogueContent, this also opens the dialogue.
	/// </summary>
	public void SetDialogueTitleAndContent (string mTitle,string mContent)
	{
		TitleObj.transform.GetComponent<Text>().text = mTitle;
		ContentObj.transform.GetComponent<Text>().text = mContent;
		ShowDialogue ();
	}
	public void  SetDialogueContent (string mContent)
	{
		ContentObj.transform.GetComponent<Text>().text = mContent;
	}
	public void  ShowDialogue ()
	{
		// Activated first so the grow tween is visible; a hide still pending is called off.
		CancelInvoke ("setDefault");
		gameObject.SetActive(true);
		LeanTween.scale (gameObject, new Vector3 (1.0f, 1.0f, 1.0f), animationSpeed);
	}
	public void HideDialogue ()
	{


		LeanTween.scale (gameObject, new Vector3 (0.0f, 0.0f, 0.0f), animationSpeed);
		// GoBackInterface is optional and reactivated only when assigned.
		if (GoBackInterface != null) {
			GoBackInterface.SetActive (true);
		}
			// Deactivation waits the tween duration so the shrink finishes first; the name must
			// match setDefault.
			Invoke ("setDefault", animationSpeed);


	}
	public void setDefault ()
	{
		gameObject.SetActive (false);
	}
}
