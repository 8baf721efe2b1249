// The engine's part: builds the scene that the scripts expect, runs the commands read from standard
// input and prints what the scene shows after each.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the objects that the commands and the printout read. Its constructor wipes the engine's
/// static state, so building a second Scene detaches the first one's objects from the player loop.
/// </summary>
public class Scene
{
	public FuelScript fuel;
	public Text help;
	public StartGame cars;
	public CarController[] controllers;

	// Awake and Start have run when it returns.
	public Scene (bool withHelp = true)
	{
		PlayerLoop.NewScene ();
		var canvas = new GameObject ("CanvasEdy");
		if (withHelp)
		{
			help = new GameObject ("TextHelp", canvas).AddComponent<Text> ();
			help.gameObject.AddComponent<Animation> ();
		}
		fuel = new GameObject ("Fuel").AddComponent<FuelScript> ();
		fuel.guiText = new GameObject ("FuelText").AddComponent<Text> ();
		fuel.dialogCanvas = new GameObject ("DialogCanvas");
		fuel.exitCanvas = new GameObject ("ExitCanvas");
		fuel.reward = new GameObject ("Reward");
		new GameObject ("Game").AddComponent<Game> ();
		cars = new GameObject ("Cars Collection").AddComponent<StartGame> ();
		// Index 0 is the MobileCarController and index 1 the MobileNewGuiCarController. Print and
		// the tests address the cars by these positions.
		controllers = new CarController[] { new GameObject ("Car").AddComponent<MobileCarController> (),
			new GameObject ("NewGuiCar").AddComponent<MobileNewGuiCarController> () };
		// Runs only after every object exists, so each script's Awake and Start can see the whole
		// scene.
		PlayerLoop.Start ();
	}

	// As an on-screen button does to both cars; false for a name that no button has.
	public bool Hold (string button, bool down)
	{
		// The field name is built from the button name, so "throttle" looks up isthrottleButton.
		// The lookup is case-sensitive and finds public fields only.
		if (typeof (MobileNewGuiCarController).GetField ("is" + button + "Button") == null)
			return false;
		foreach (var car in controllers)
			car.GetType ().GetField ("is" + button + "Button").SetValue (car, down);
		return true;
	}
}

static class Program
{
	static void Main ()
	{
		// Makes float parsing and printing use a dot, so "wait 0.5" works the same under any
		// system locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		var scene = new Scene ();
		Print (scene);
		for (string line; (line = Console.ReadLine ()) != null;)
		{
			// Splits at the first space only: "wait   2.5" gives "wait" and "2.5". A line with no
			// argument passes an empty string, which fails every argument guard in Do.
			var words = line.Trim ().Split (' ', 2, StringSplitOptions.TrimEntries);
			if (Do (scene, words[0], words.Length > 1 ? words[1] : ""))
				Print (scene);
			else
				Console.WriteLine ("unknown command: " + line);
		}
	}

	// wait and click act at once; every other command is followed by one frame.
	static bool Do (Scene scene, string command, string arg)
	{
		// A case whose when clause fails falls to default, so a bad argument is reported as
		// unknown and runs no frame.
		switch (command)
		{
			case "wait" when float.TryParse (arg, out var seconds):
				PlayerLoop.Run (seconds);
				return true;
			// The DeclaringType check limits clicks to public parameterless methods that
			// FuelScript declares itself, so inherited names such as ToString are refused.
			case "click" when typeof (FuelScript).GetMethod (arg, Type.EmptyTypes) is var click && click?.DeclaringType == typeof (FuelScript):
				click.Invoke (scene.fuel, null);
				return true;
			case "key" when Enum.TryParse (arg, out KeyCode key):
				// Frame clears keyDown at its end, so the key is down for exactly the frame run
				// below.
				Input.keyDown = key;
				break;
			case "hold" or "release" when scene.Hold (arg, command == "hold"):
				break;
			case "controller" when int.TryParse (arg, out var setting):
				PlayerPrefs.SetInt ("controller", setting);
				break;
			case "tilt" when float.TryParse (arg, out var tilt):
				Input.acceleration = new Vector3 { x = tilt };
				break;
			case "joystick" when float.TryParse (arg, out var x):
				scene.cars.joyInput = new Vector2 { x = x };
				break;
			default:
				return false;
		}
		PlayerLoop.Frame ();
		return true;
	}

	static void Print (Scene scene)
	{
		var fuel = scene.fuel;
		// help is null for a Scene built without help, which leaves played empty and prints the
		// help text as "".
		var played = scene.help?.GetComponent<Animation> ().isPlaying == true ? " played" : "";
		Console.WriteLine ($"fuel \"{fuel.guiText.text}\" refuel {Shown (fuel.dialogCanvas)} exit {Shown (fuel.exitCanvas)} reward {Shown (fuel.reward)}"
			+ $" help \"{scene.help?.text}\"{played} time {Time.timeScale} volume {AudioListener.volume} level {Application.loadedLevel}"
			+ $" ads [{string.Join (", ", AdmobAd.Instance ().requests)}]");
		foreach (var car in scene.controllers)
			Console.WriteLine ($"  {car.GetType ().Name}: throttle {car.throttle} brake {car.brake} steer {car.steer} handbrake {car.handbrake} gear {car.drivetrain.gear}");
	}

	static string Shown (GameObject o) { return o.activeSelf ? "open" : "hidden"; }
}
