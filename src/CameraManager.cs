/*
 * Enables one of three scene cameras at a time from the camera buttons and tells each camera's
 * script whether to take input. Awake finds the cameras by object name, Start picks camera 2, and
 * Update reads the buttons each frame. Every switch broadcasts "<camera name> input" with 1 for
 * the enabled camera and 0 for the other two, which camera scripts listen for under their own
 * object name.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Cameras/CameraManager")]
public class CameraManager : MonoBehaviour {

	private Camera cam1;
	private Camera cam2;
	private Camera cam3;
	
	void Awake () {
		Messenger.AddListener("messengers off", MessengersOff);
		
		// The names must match the scene objects exactly, including the leading space.
		cam1 = GameObject.Find(" cameraOrtho").GetComponent<Camera>();
		cam2 = GameObject.Find(" cameraPersp").GetComponent<Camera>();
		cam3 = GameObject.Find(" cameraTwoThirds").GetComponent<Camera>();
	}
	
	void Start () {
		// cameras disabled by default, so enable one
		SetCamera(2);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("Camera 1")) {
			SetCamera(1);
		} else if(Input.GetButtonDown("Camera 2")) {
			SetCamera(2);
		} else if(Input.GetButtonDown("Camera 3")) {
			SetCamera(3);
		} else if(Input.GetButtonDown("Camera Switch")) {
			// The switch button cycles 1 to 2 to 3 and back to 1, based on whichever camera is
			// enabled now.
			if(cam1.enabled) {
				SetCamera(2);
			} else if(cam2.enabled) {
				SetCamera(3);
			} else if(cam3.enabled) {
				SetCamera(1);
			} else {
				Debug.LogWarning("Problem in CameraManager: Don't know what camera to switch to, so defaulting to Camera 1.");
				SetCamera(1);
			}
		}
	}
	
	void SetCamera (int camera) {
		switch(camera) {
			case 1:
				cam1.enabled = true;
				Messenger<int>.Broadcast(cam1.name + " input", 1);
				cam2.enabled = false;
				Messenger<int>.Broadcast(cam2.name + " input", 0);
				cam3.enabled = false;
				Messenger<int>.Broadcast(cam3.name + " input", 0);
				break;
			case 2:
				cam2.enabled = true;
				Messenger<int>.Broadcast(cam2.name + " input", 1);
				cam1.enabled = false;
				Messenger<int>.Broadcast(cam1.name + " input", 0);
				cam3.enabled = false;
				Messenger<int>.Broadcast(cam3.name + " input", 0);
				break;
			case 3:
				cam3.enabled = true;
				Messenger<int>.Broadcast(cam3.name + " input", 1);
				cam2.enabled = false;
				Messenger<int>.Broadcast(cam2.name + " input", 0);
				cam1.enabled = false;
				Messenger<int>.Broadcast(cam1.name + " input", 0);
				break;
			// Any other number logs a warning and leaves all three cameras as they were.
			default:
				Debug.LogWarning("CameraManager doesn't recognize camera " + camera);
				break;
		}
	}
	
	void MessengersOff () {
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
}
