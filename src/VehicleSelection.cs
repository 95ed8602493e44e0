/*
 * Vehicle picker. The arrow buttons step selectedVehicle through Vehicles, activate only that
 * vehicle, push its VehicleData stats to the detail panel, and show the lock and buy button when
 * it is locked. Buying takes the price from the "Cash" preference and unlocks the vehicle. Next
 * stores the choice in "Vehicle" and loads level selection, or asks to buy if the vehicle is still
 * locked.
 */
using UnityEngine;
using TMPro;

public class VehicleSelection : MonoBehaviour {
	
	public GameObject[] Vehicles;
	public int selectedVehicle=0;
	public GameObject VehicleDetail;
	public GameObject leftButton;
	public GameObject rightButton;
	public TextMeshProUGUI TotalCashText;

	public GameObject Lock;
	public GameObject BuyButton;
	private int totalCash;

	public GameObject InsufficentCashDialogue;
	public GameObject BuyVehicleDialogue;
	// Use this for initialization
	void Start () {
		TotalCashText.text = string.Empty + PlayerPrefs.GetInt("Cash");
		// The arrows are hidden at either end, so pressing them keeps selectedVehicle within 0 to
		// Length-1.
		setLeftRightButtons(selectedVehicle,0,Vehicles.Length-1);
	}
	
	public void  RightArrowButtonFunction ()
	{
		selectedVehicle++;

		// Deactivates every vehicle before turning on the new one, so only one shows.
		setAllGameObjectFalse(Vehicles);
		setGameObjectActive(Vehicles, selectedVehicle);
		setLeftRightButtons(selectedVehicle,0,Vehicles.Length-1);

	}
	public void  LeftArrowButtonFunction ()
	{
		selectedVehicle--;
		setAllGameObjectFalse(Vehicles);
		setGameObjectActive(Vehicles, selectedVehicle);
		setLeftRightButtons(selectedVehicle,0,Vehicles.Length-1);

	}

	void setAllGameObjectFalse (GameObject[] mlist)
	{
		for (int a =0 ;a<mlist.Length;a++) {
			mlist[a].gameObject.SetActive(false);
		}
	}
	void setGameObjectActive (GameObject[] mlist,int n)
	{
		 
			mlist[n].gameObject.SetActive(true);
		VehicleDetail.transform.GetComponent<VehicleDetail>().SetDetailValues(mlist[n].gameObject.transform.GetComponent<VehicleData>().TopSpeed,mlist[n].gameObject.transform.GetComponent<VehicleData>().Handling,mlist[n].gameObject.transform.GetComponent<VehicleData>().Brake,mlist[n].gameObject.transform.GetComponent<VehicleData>().Grip,mlist[n].gameObject.transform.GetComponent<VehicleData>().Price);
		
		// The lock overlay and buy button follow the shown vehicle's saved lock state.
		if(mlist[n].gameObject.transform.GetComponent<VehicleData>().VehicleLocked){
			Lock.SetActive(true);
			BuyButton.SetActive(true);
		}else {
			Lock.SetActive(false);
			BuyButton.SetActive(false);
		}
		
	}
	public void BuyVehicle ()
	{
		if(Vehicles[selectedVehicle].gameObject.transform.GetComponent<VehicleData>().VehicleLocked){
		// With Cash 500 and Price 300, the vehicle unlocks and Cash becomes 200; below the price,
		// the insufficient-cash dialogue opens instead.
		if(Vehicles[selectedVehicle].gameObject.transform.GetComponent<VehicleData>().Price <= PlayerPrefs.GetInt("Cash")){
			Vehicles[selectedVehicle].gameObject.transform.GetComponent<VehicleData>().UnlockVehicle();

			int NewCash = PlayerPrefs.GetInt("Cash") - Vehicles[selectedVehicle].gameObject.transform.GetComponent<VehicleData>().Price;
				PlayerPrefs.SetInt("Cash",NewCash);
				// Cash is reread from PlayerPrefs, so the label shows the stored value.
				TotalCashText.text = string.Empty + PlayerPrefs.GetInt("Cash");
				Lock.SetActive(false);
				BuyButton.SetActive(false);
			}else {
				InsufficentCashDialogue.transform.GetComponent<SimpleDialogue>().ShowDialogue();
			}
			
		}
	}
	public void BackButtonFunction ()
	{
		Application.LoadLevel("Main Menu");
	}
	public void NextButtonFunction ()
	{

		// A locked vehicle cannot be taken forward; the buy dialogue opens instead.
		if(Vehicles[selectedVehicle].gameObject.transform.GetComponent<VehicleData>().VehicleLocked){
			BuyVehicleDialogue.transform.GetComponent<SimpleDialogue>().ShowDialogue();
		}else {
			
			// Stored one-based, so index 0 is saved as 1.
			PlayerPrefs.SetInt("Vehicle",selectedVehicle+1);
			Application.LoadLevel("Level Selection");
		}
	}
	/// <summary>
	/// With three vehicles (max 2), index 0 shows only right and index 2 shows only left. With one
	/// vehicle, min equals max and the last check wins: left shown, right hidden.
	/// </summary>
	void  setLeftRightButtons (int number,int min,int max)
	{
		if(number!=min && number !=max){
			rightButton.SetActive(true);
			leftButton.SetActive(true);
		}
		if(number == min) {
			leftButton.SetActive(false);
			rightButton.SetActive(true);
		}

		if(number == max){
			rightButton.SetActive(false);
			leftButton.SetActive(true);
		}
	}
}
