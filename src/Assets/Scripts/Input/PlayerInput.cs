using UnityEngine;

public class PlayerInput : SingletonBehaviour<PlayerInput> {
	public float buttonDirection;
	// -1 to 1, right positive
	public float steer;

	void Update () {
		// 0 means tilt, 1 means the on-screen buttons, and any other value means the touch wheel.
		// The setting is read every frame.
		int steering = PlayerPrefs.GetInt("steering", 0);
		if (steering == 0) {
			steer = Mathf.Clamp(Input.acceleration.x, -1.0f, 1.0f);
		} else if (steering == 1) {
			steer = buttonDirection;
		} else {
			// the wheel turns left for positive values
			steer = -TouchSteering.instance.steerValue;
		}
	}
}
