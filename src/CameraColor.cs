/*
 * Sets this camera's background color from the "light state" broadcast, using one Inspector color
 * per state, and unregisters on "messengers off".
 */
using UnityEngine;

public class CameraColor : MonoBehaviour {
	
	public Color attackStateColor;
	public Color moveStateColor;
	public Color rotateStateColor;
	
	void Awake () {
		Messenger<string>.AddListener("light state", CameraState);
		
		Messenger.AddListener("messengers off", MessengersOff);
	}
		
	// colors the camera background based on the light state
	void CameraState (string state) {
		// Only "attack", "move" and "rotate" are matched; any other state leaves the current
		// background color unchanged.
		switch(state) {
			case "attack":
				camera.backgroundColor = attackStateColor;
				break;
			case "move":
				camera.backgroundColor = moveStateColor;
				break;
			case "rotate":
				camera.backgroundColor = rotateStateColor;
				break;
		}
	}
	
	void MessengersOff () {
		Messenger<string>.RemoveListener("light state", CameraState);
		
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
}
