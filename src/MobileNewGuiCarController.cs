using UnityEngine;

/// <summary>
/// Controls the car with on-screen buttons. Inherits from CarController.
/// </summary>
public class MobileNewGuiCarController : CarController
{
    //=== Properties ===//
    public bool isthrottleButton, isbrakeButton, ishandbrakeButton, isgearUpButton, isgearDownButton, issteerLeftButton, issteerRightButton;

    //=== Methods ===//
    /// <summary>
    /// Get inputs from on-screen buttons.
    /// </summary>
    protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput,
        out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear)
    {
        //=== Starting ===//
        clutchInput = 0;
        startEngineInput = false;
        steerInput = 0;

        //=== Input from on-screen buttons ===//
        if (issteerLeftButton)
        {
            // Clamp(10, 0, 1) yields 1, so steering is always full lock. Left wins when both
            // buttons are held.
            steerInput = -1 * Mathf.Clamp(10, 0f, 1);
        }
        else if (issteerRightButton)
        {
            steerInput = Mathf.Clamp(10, 0f, 1);
        }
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

        // Use the gear buttons for shifting gears.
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

            // The gear moves one step per call only while exactly one gear button is held. Holding
            // both or neither keeps the current gear. For example, gear 3 with only up held asks
            // for 4, and it keeps rising each call while the button is held.
            targetGear = drivetrain.gear;
            if (gearUpInput && !gearDownInput)
                targetGear = drivetrain.gear + 1;
            else if (gearDownInput && !gearUpInput)
                targetGear = drivetrain.gear - 1;
    }
}
