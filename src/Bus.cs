/*
 * Tracks a bus's seats and the passengers riding it. PickPassenger stores each boarding passenger,
 * hidden, in the next free slot. DropPassengers starts ReleasePassengers, which brings them back
 * out at Door1 one per second and sends each toward the current stop's drop-off target. The
 * current stop is whichever trigger tagged "BusStop" the bus entered last, and GetPassengers asks
 * that stop to dispatch its waiting passengers. Every seat change recomputes NoOfEmptySeats and
 * reports to the GameManager, which keeps the carried count, cash and delivered total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bus : MonoBehaviour {
    public GameObject[] Cameras;
    public int selectedCamera;
    public GameManager gameManager;
    public GameObject[] Passengers;
    public int NoOfSeats = 10;
    public GameObject Door1;
    public GameObject Door2;
    public int NoOfOccupySeats;
    public int NoOfEmptySeats;
    public GameObject BusStop;
    bool isDropping;
	// Use this for initialization
	void Start () {
        // The array is sized once here, so changing NoOfSeats later does not resize it.
        Passengers = new GameObject[NoOfSeats];
        NoOfEmptySeats = NoOfSeats - NoOfOccupySeats;
	}

    public void ChangeCamera ()
    {
        // Wraps past the last camera; with 3 cameras, index 2 goes back to 0.
        if (selectedCamera>=Cameras.Length-1)
        {
            selectedCamera = 0;
        }
        else
        {
            selectedCamera++;
        }
        // Every camera is switched off first, so only the selected one stays active.
        setArrayFalse(Cameras);
        Cameras[selectedCamera].SetActive(true);
    }

    public void DropPassengers ()
    {
        // A drop under way releases every passenger, so a request while it runs is ignored.
        if (isDropping == false)
        {
            isDropping = true;
            // The count is passed by value, so the loop runs for the seats filled when the drop
            // began, even as NoOfOccupySeats falls inside it.
            StartCoroutine(ReleasePassengers(NoOfOccupySeats));
        }
    }

    IEnumerator ReleasePassengers (int NoOfPassengers)
    {
        // Releases from slot 0 upward, the order passengers were picked in; with 3 aboard, slots
        // 0, 1 and 2 leave one second apart and the count goes 3, 2, 1, 0.
        for (int i = 0; i < NoOfPassengers; i++)
        {
            Door1.transform.GetComponent<BoxCollider>().enabled = false;
            Passengers[i].transform.position = Door1.transform.position;
            Passengers[i].SetActive(true);
            Passengers[i].transform.GetComponent<Passenger>().MoveTowards(BusStop.transform.GetComponent<BusStop>().DropOffTarget);
            NoOfOccupySeats--;
            NoOfEmptySeats = NoOfSeats - NoOfOccupySeats;
            gameManager.UnCarryPassenger();
            // Each delivered passenger earns 50 and counts toward the level's passenger target.
            gameManager.AddCash(50);
            gameManager.AddPassenger();
            yield return new WaitForSeconds(1);
        }
        // Cleared only after the last passenger leaves, so DropPassengers accepts a new drop
        // again.
        isDropping = false;
    }

    public void GetPassengers ()
    {
        // Dispatches only when every waiting passenger fits. Door1 is turned back on, as
        // ReleasePassengers turns it off.
        if (NoOfEmptySeats>0 && NoOfEmptySeats>= BusStop.transform.GetComponent<BusStop>().NoOfPassengers)
        {
            Door1.transform.GetComponent<BoxCollider>().enabled = true;
            BusStop.transform.GetComponent<BusStop>().DispatchPassengers();
        }
        else
        {
            gameManager.ShowPassengersFullDialogue();
        }
    }

    public void PickPassenger (GameObject mPassenger)
    {
        // The slot index equals the occupied count, so seats fill in order; with 2 aboard, the
        // next passenger goes to slot 2 and the count becomes 3.
        Passengers[NoOfOccupySeats] = mPassenger;
        // Hidden while aboard; ReleasePassengers makes it active again.
        Passengers[NoOfOccupySeats].SetActive(false);
        NoOfOccupySeats++;
        NoOfEmptySeats = NoOfSeats - NoOfOccupySeats;
        gameManager.CarryPassenger();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "BusStop")
        {
            // The remembered stop is read by GetPassengers, ReleasePassengers and
            // GameManager.PickOrDropPassenger.
            BusStop = other.transform.gameObject;
        }
    }

    public void setArrayFalse(GameObject[] mArray)
    {
        for (int a = 0; a < mArray.Length; a++)
        {
            mArray[a].SetActive(false);
        }
    }

}
