/*
 * Applies the saved control scheme at start. The Controls preference picks the steering wheel,
 * tilt or arrow group; that group is activated and the other two are hidden. The mobile buttons
 * are then switched to the matching controller index and given that group's gas and brake buttons,
 * plus the wheel or the turn buttons where the scheme has them.
 */
using UnityEngine;

public class SettingControls : MonoBehaviour {

    public RCC_MobileButtons mobileButton;

    public GameObject SteeringControls;
    public RCC_UIController SteeringRace;
    public RCC_UIController SteeringBreak;
    public RCC_UISteeringWheelController SteeringWheel;

    public GameObject TiltControls;
    public RCC_UIController TiltRace;
    public RCC_UIController TiltBreak;

    public GameObject ArrowControls;
    public RCC_UIController ArrowRace;
    public RCC_UIController ArrowBreak;
    public RCC_UIController TurnLeft;
    public RCC_UIController TurnRight;

    // Use this for initialization
    void Start () {
        string ControlType = PlayerPrefs.GetString("Controls");

        // A value that matches none of the three cases, such as an unset preference, leaves every
        // group and button as the scene configured them.
        switch (ControlType)
        {
            case "Steering":
                SteeringControls.SetActive(true);
                TiltControls.SetActive(false);
                ArrowControls.SetActive(false);
                // Index 2 goes with steering, 1 with tilt and 0 with arrows.
                mobileButton.ChangeController(2);
                mobileButton.gasButton = SteeringRace;
                mobileButton.brakeButton = SteeringBreak;
                mobileButton.steeringWheel = SteeringWheel;
            break;


            case "Tilt":
                SteeringControls.SetActive(false);
                TiltControls.SetActive(true);
                ArrowControls.SetActive(false);
                mobileButton.ChangeController(1);
                mobileButton.gasButton = TiltRace;
                mobileButton.brakeButton = TiltBreak;

                break;

            case "Arrow":
                SteeringControls.SetActive(false);
                TiltControls.SetActive(false);
                ArrowControls.SetActive(true);
                mobileButton.ChangeController(0);
                mobileButton.gasButton = ArrowRace;
                mobileButton.brakeButton = ArrowBreak;
                mobileButton.leftButton = TurnLeft;
                mobileButton.rightButton = TurnRight;
            break;
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
