/*
 * Opens the fuel dialogue while an object tagged Bus is inside this trigger and closes it when
 * that object leaves.
 */
using UnityEngine;

public class GasStation : MonoBehaviour {

    public GameObject FuelDialogue;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


    void OnTriggerEnter(Collider other)
    {
        // Only the Bus tag counts, so other colliders pass without effect.
        if (other.transform.tag == "Bus")
        {
            FuelDialogue.transform.GetComponent<SimpleDialogue>().ShowDialogue();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Bus")
        {            
            FuelDialogue.transform.GetComponent<SimpleDialogue>().HideDialogue();
        }
    }
}
