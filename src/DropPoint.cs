using UnityEngine;

public class DropPoint : MonoBehaviour {


    public GameObject BusStop;
    [HideInInspector]
    public BusStop BusStopScript;

    // Use this for initialization
    void Start () {
        BusStopScript = BusStop.transform.GetComponent<BusStop>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Any collider tagged Passenger that reaches this point is destroyed, which ends its walk.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Passenger")
        {
            Destroy(other.gameObject);
        }
    }
}
