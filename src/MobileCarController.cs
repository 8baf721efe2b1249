using UnityEngine;

/// <summary>
/// Controls the car with on-screen buttons, device tilt or joystick. Inherits from CarController.
/// </summary>
public class MobileCarController : CarController
{
    //=== Properties ===//
    public bool isthrottleButton, isbrakeButton, ishandbrakeButton, isgearUpButton, isgearDownButton, issteerLeftButton, issteerRightButton,issJoystickButton;

    //=== Methods ===//
    /// <summary>
    /// Get inputs from on-screen buttons, device tilt or joystick.
    /// </summary>
    protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput,
        out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear)
    {
        //=== Starting ===//
        clutchInput = 0;
        steerInput = 0;
        startEngineInput = false;

        // The saved "controller" setting picks the steering source: 0 buttons, 1 tilt, 2 or 3
        // joystick. Any other value leaves steering centred. A missing key reads as 0, so buttons
        // are the default.
        int controllerType = PlayerPrefs.GetInt("controller", 0);

        if (controllerType == 0)
        {
            // Left is checked first, so holding both buttons steers left. The clamp yields 1, so
            // button steering is always full lock, -1 or 1.
            if (issteerLeftButton)
            {
                steerInput = -1 * Mathf.Clamp(1.0f, 0f, 1f);
            }
            else if (issteerRightButton)
            {
                steerInput = Mathf.Clamp(1.0f, 0f, 1f);
            }
        }

        else if (controllerType == 1)
        {
            // Clamping the tilt x-axis keeps a hard tilt from going past full lock.
            steerInput = Mathf.Clamp(Input.acceleration.x, -1f, 1f);
        }

        else if (controllerType == 2 || controllerType == 3)
        {
            // Searched by name on every call. A "Cars Collection" object with a StartGame
            // component must be in the scene, or this throws.
            steerInput = GameObject.Find("Cars Collection").GetComponent<StartGame>().joyInput.x;
        }

        else
        {
            steerInput = 0;
        }

        //=== Input from on-screen buttons ===//
        throttleInput = 0;
        brakeInput = 0;
        handbrakeInput = 0;
        bool gearUpInput = false;
        bool gearDownInput = false;
       
        // Use the on-screen buttons for controlling throttle , brake and handbraking.
        if (isthrottleButton)
        {
            throttleInput = 1;
        }
        else
            throttleInput = 0;
       
        if (isbrakeButton)
        {
            brakeInput = 1;
        }
        else
            brakeInput = 0;
        if (ishandbrakeButton)
        {
            handbrakeInput = 1;
        }
        else
            handbrakeInput = 0;

        // Read the gear buttons.
        if (isgearUpButton)
        {
            gearUpInput = true;
        }
        else
            gearUpInput = false;
        if (isgearDownButton)
        {
            gearDownInput = true;
        }
        else
            gearDownInput = false;

        // One gear up or down per call while exactly one gear button is held.
        targetGear = drivetrain.gear;
        if (gearUpInput && !gearDownInput)
            targetGear = drivetrain.gear + 1;
        else if (gearDownInput && !gearUpInput)
            targetGear = drivetrain.gear - 1;
    }
}
