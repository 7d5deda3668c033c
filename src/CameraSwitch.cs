/*
 * Switches between two Inspector-assigned cameras from the camera buttons, starting on camera 1.
 * Each switch broadcasts "<camera name> input" with 1 for the enabled camera and 0 for the other.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Cameras/CameraSwitch")]
public class CameraSwitch : MonoBehaviour {
	
	public Camera camera1;
	public Camera camera2;
	public Camera camera3;
	
	// Use this for initialization
	void Awake () {
	
	}
	
	// Use this for initialization
	void Start () {
		SetCamera("1");
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("Camera 1")) {
			SetCamera("1");
		} else if(Input.GetButtonDown("Camera 2")) {
			SetCamera("2");
		} else if(Input.GetButtonDown("Camera 3")) {
			SetCamera("3");
		} else if(Input.GetButtonDown("Camera Switch")) {
			// The switch button toggles between cameras 1 and 2; if neither is enabled, nothing
			// changes.
			if(camera1.enabled) {
				SetCamera("2");
			} else if(camera2.enabled) {
				SetCamera("1");
			}
		}
	}
	
	void SetCamera (string camera) {
		// Only "1" and "2" are matched, so any other ID, including "3", changes no camera.
		switch(camera) {
			case "1":
				camera1.enabled = true;
				Messenger<int>.Broadcast(camera1.name + " input", 1);
				camera2.enabled = false;
				Messenger<int>.Broadcast(camera2.name + " input", 0);
				break;
			case "2":
				camera2.enabled = true;
				Messenger<int>.Broadcast(camera2.name + " input", 1);
				camera1.enabled = false;
				Messenger<int>.Broadcast(camera1.name + " input", 0);
				break;
		}
	}
}
