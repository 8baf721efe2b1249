using UnityEngine;

public class StartGame : MonoBehaviour {

	// Set by the on-screen joystick; MobileCarController steers by its x.
	public Vector2 joyInput;
}
