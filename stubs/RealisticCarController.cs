// Stand-in for the Realistic Car Controller package (RCC_*): the members the scripts use, with no
// car physics. The camera follows its car; the mobile buttons keep the controls handed to them.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool engineRunning;
}

public class RCC_UIController : MonoBehaviour { }

public class RCC_UISteeringWheelController : MonoBehaviour { }

public class RCC_MobileButtons : MonoBehaviour
{
    public RCC_UIController gasButton, brakeButton, leftButton, rightButton;
    public RCC_UISteeringWheelController steeringWheel;
    /// <summary>The control type in use: 0 arrows, 1 tilt, 2 steering wheel.</summary>
    public int controller;

    public void ChangeController(int index) => controller = index;
}

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
    public float distance = 6, height = 2;

    // Stays distance behind the car and height above it.
    void LateUpdate()
    {
        if (playerCar) transform.position = playerCar.position + new Vector3(0, height, 0) + playerCar.rotation * new Vector3(0, 0, -distance);
    }
}
