using UnityEngine;
using UnityEngine.UI;

public class DropTarget : MonoBehaviour {

    public GameManager gameManager;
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
            // Hiding the passenger keeps it from entering again, so each one pays 50 once.
            other.gameObject.SetActive(false);
            gameManager.AddCash(50);
        }
    }
}
