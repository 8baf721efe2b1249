// A plain stand-in for the vehicle physics package's CarController, with no physics: each frame it
// keeps the controller's input where it can be read and puts the drivetrain in the gear asked for.
using UnityEngine;

public class Drivetrain { public int gear; }

public abstract class CarController : MonoBehaviour
{
	public Drivetrain drivetrain = new ();
	public float throttle, brake, steer, handbrake;

	protected abstract void GetInput (out float throttleInput, out float brakeInput, out float steerInput,
		out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear);

	protected void Update ()
	{
		GetInput (out throttle, out brake, out steer, out handbrake, out _, out _, out int targetGear);
		drivetrain.gear = targetGear;
	}
}
