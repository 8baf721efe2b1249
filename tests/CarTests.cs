/*
 * Checks that, one frame after an input change, both cars read steering, pedals and gear from the
 * held buttons, tilt, joystick and the stored controller setting. Each test gets a fresh Scene,
 * which also clears PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class CarTests
{
	readonly Scene scene = new Scene ();

	// Tilt is 2.5 and the joystick 0.5 throughout; car 1 steers by its buttons whatever the setting.
	[Theory]
	[InlineData (0, null, true, true, -1f)]
	[InlineData (0, 0, false, true, 1f)]
	[InlineData (0, 1, true, true, 1f)]
	[InlineData (0, 2, true, true, 0.5f)]
	[InlineData (0, 3, true, true, 0.5f)]
	[InlineData (0, 7, true, true, 0f)]
	[InlineData (1, 2, true, true, -1f)]
	[InlineData (1, 2, false, true, 1f)]
	[InlineData (1, 2, false, false, 0f)]
	public void CarsSteerByTheControllerSetting (int car, int? setting, bool left, bool right, float steer)
	{
		// A null setting stores nothing, so that row tests the value the cars fall back to.
		if (setting != null)
			PlayerPrefs.SetInt ("controller", setting.Value);
		Input.acceleration = new Vector3 { x = 2.5f };
		scene.cars.joyInput = new Vector2 { x = 0.5f };
		scene.Hold ("steerLeft", left);
		scene.Hold ("steerRight", right);
		PlayerLoop.Frame ();
		Assert.Equal (steer, scene.controllers[car].steer);
	}

	[Fact]
	public void PedalAndGearButtonsDriveBothCars ()
	{
		var held = new[] { "throttle", "brake", "handbrake", "gearUp" };
		foreach (var button in held)
			scene.Hold (button, true);
		PlayerLoop.Frame ();
		// A second frame with gearUp still held must leave gear 2, so holding the button does not
		// shift again on every frame.
		PlayerLoop.Frame ();
		Expect (1, 2);
		scene.Hold ("gearDown", true);
		PlayerLoop.Frame ();
		Expect (1, 2);
		foreach (var button in held)
			scene.Hold (button, false);
		PlayerLoop.Frame ();
		Expect (0, 1);
	}

	void Expect (float pedals, int gear)
	{
		foreach (var car in scene.controllers)
		{
			// Throttle, brake and handbrake are compared as one array, so a failure shows all
			// three.
			Assert.Equal (new[] { pedals, pedals, pedals }, new[] { car.throttle, car.brake, car.handbrake });
			Assert.Equal (gear, car.drivetrain.gear);
		}
	}
}
