/*
 * Holds one vehicle's stats and price. Its locked flag comes from the PlayerPrefs key named after
 * the vehicle, where 0 or a missing key means locked.
 */
using UnityEngine;

public class VehicleData : MonoBehaviour {
	   public string VehicleName;
	   public float TopSpeed;
	   public float Handling;
	   public float Brake;
	   public float Grip;
	   public int Price;
	   public bool VehicleLocked;
	   public bool UnlockOnStart;

	void Awake ()
	{
		
		// With UnlockOnStart set, PlayerPrefs is not read and VehicleLocked keeps its inspector
		// value.
		if(!UnlockOnStart){
			setVehicleData();
		}
	}
	// Use this for initialization
	void Start () {
		
	}
	public void setVehicleData ()
	{
		if(PlayerPrefs.GetInt(VehicleName) == 0){
			VehicleLocked = true;
		}else {
			VehicleLocked = false;
		}
	}
	public void UnlockVehicle ()
	{

		PlayerPrefs.SetInt(VehicleName,1);
		setVehicleData();
	}
}
