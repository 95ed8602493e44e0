/*
 * Marks a bus stop. When an object tagged Bus enters or leaves its trigger, it remembers that bus
 * and asks the GameManager to show or hide the pickup or drop-off dialogue, chosen by StopType.
 * DispatchPassengers then sends the waiting passengers, one per second, walking to that bus's
 * Door1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BusStop : MonoBehaviour {

    public enum StopType
    {
        Pickup, DropOff
    }

    public StopType stop;
    public GameManager gameManager;
    public GameObject DropOffTarget;
    public int NoOfPassengers;
    public GameObject[] Passengers;
    public GameObject Bus;

    // Use this for initialization
    void Start () {
        // The count starts as the full array length, including slots already left null in the
        // Inspector, and each released passenger lowers it by one.
        NoOfPassengers = Passengers.Length;
	}
	
	// Update is called once per frame
	void Update () {
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Bus")
        {
            // Kept so ReleasePassengers knows which door to walk to. DispatchPassengers relies on a
            // bus having entered first.
            Bus = other.transform.gameObject;

            if (stop == StopType.Pickup)
            {
                gameManager.ShowPassengerPickUpDialogue();
            }
            else
            {
                gameManager.ShowPassengerDropDialogue();
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Bus")
        {
            if (stop == StopType.Pickup)
            {
                gameManager.HidePassengerPickUpDialogue();
            }
            else
            {
                gameManager.HidePassengerDropDialogue();
            }
        }
    }


    public void DispatchPassengers()
    {
       StartCoroutine(ReleasePassengers(Passengers));       
    }

    IEnumerator ReleasePassengers(GameObject[] mPassengers)
    {
        for (int i = 0; i < Passengers.Length; i++)
        {
            if (mPassengers[i] != null)
            {
                mPassengers[i].transform.GetComponent<Passenger>().MoveTowards(Bus.transform.GetComponent<Bus>().Door1);
                // Clearing the slot makes a later DispatchPassengers call skip this passenger
                // instead of sending it again.
                mPassengers[i] = null;
                NoOfPassengers--;
            }
            // The one-second wait follows every slot, empty or not, so five slots take about five
            // seconds.
            yield return new WaitForSeconds(1);
        }        
    }
}
