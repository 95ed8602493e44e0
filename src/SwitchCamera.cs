/*
 * Sets the car camera's target at start. Each ChangeCamera call then steps to the next of three
 * distance and height presets.
 */
using UnityEngine;

public class SwitchCamera : MonoBehaviour {


    public GameManager gameManager;
    public RCC_Camera CamScript;
    int CamNo = 0;

	// Use this for initialization
	void Start () {
        CamScript.playerCar = gameManager.vehicle.transform;
	}

    public void ChangeCamera()
    {
        CamNo = CamNo + 1;

        switch (CamNo)
        {
            case 1:
                CamScript.distance = 7f;
                CamScript.height=3f;
                break;
            case 2:
                CamScript.distance = 7f;
                CamScript.height = 5f;
                break;
            case 3:
                CamScript.distance = 9f;
                CamScript.height = 3f;
                break;
        }

        // After preset 3 the counter returns to 0, so calls cycle through 7/3, 7/5 and 9/3, then
        // back to 7/3.
        if (CamNo>=3)
        {
            CamNo = 0;
        }
    }
	
}
