/*
 * Tracks a bus's seats and the last bus stop it drove into. Picked-up passengers are hidden and
 * stored in order; dropping shows them again and walks each one to that stop's DropOffTarget.
 */
using UnityEngine;

public class Vehicle : MonoBehaviour
{

    public GameObject[] Passengers;
    public GameObject Door1;
    public GameObject Door2;
    public int NoOfOccupySeats;
    public GameObject BusStop;
    public int NoOfSeats = 10;


    // Use this for initialization
    void Start()
    {
        Passengers = new GameObject[NoOfSeats];
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void DropPassengers()
    {
        // The count is copied because the loop lowers NoOfOccupySeats as it runs.
        int mCount = NoOfOccupySeats;
        for (int i = 0; i < mCount; i++)
        {
            Passengers[i].SetActive(true);
            Passengers[i].transform.GetComponent<Passenger>().MoveTowards(BusStop.transform.GetComponent<BusStop>().DropOffTarget);
            NoOfOccupySeats--;
        }

    }

    public void PickPassengers(GameObject mPassenger)
    {
        // The next free slot's index equals the current count.
        Passengers[NoOfOccupySeats] = mPassenger;
        Passengers[NoOfOccupySeats].SetActive(false);
        NoOfOccupySeats++;
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "BusStop")
        {
                BusStop=other.transform.gameObject;
        }
    }
}
