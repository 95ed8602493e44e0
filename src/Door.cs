using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Door trigger; it reacts only to colliders tagged Passenger.
/// </summary>
public class Door : MonoBehaviour {
    public GameManager GameManagerScript;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Passenger")
        {
            GameManagerScript.vehicle.transform.GetComponent<Bus>().PickPassenger(other.gameObject);
        }
    }
}
