/*
 * Fills the vehicle detail panel: it tweens four stat bars, writes the price as text and tells the
 * detail image to change.
 */
using UnityEngine;
using TMPro;

public class VehicleDetail : MonoBehaviour {
	
	public GameObject DetailImage;
	public GameObject TopSpeedBar;
	public GameObject HandlingBar;
	public GameObject BrakeBar;
	public GameObject GripBar;
	public TextMeshProUGUI VehiclePrice;
	float BarSpeed = 1.5f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void SetDetailValues (float TopSpeed,float Handling,float Brake,float Grip,int Price)
	{
		// Only x is stretched, over 1.5 seconds, so a value of 0.5 leaves the bar at half its base
		// width.
		LeanTween.scale(TopSpeedBar, new Vector3(TopSpeed,1.0f,1.0f), BarSpeed);
		LeanTween.scale(HandlingBar, new Vector3(Handling,1.0f,1.0f), BarSpeed);
		LeanTween.scale(BrakeBar, new Vector3(Brake,1.0f,1.0f), BarSpeed);
		LeanTween.scale(GripBar, new Vector3(Grip,1.0f,1.0f), BarSpeed);
		VehiclePrice.text = string.Empty + Price;
		DetailImage.transform.GetComponent<ChangeImageOnClick>().ChangeImage();
	}

}
