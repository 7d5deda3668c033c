/*
 * Zooms an orthographic camera by changing its orthographic size between zoomInMax and zoomOutMax
 * at zoomRate per second while a zoom button is held. Only the standard button resets it to
 * zoomStandard. Input is honored only after "turn on input", or an "<object name> input" broadcast
 * with 1, enables it.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Cameras/OrthoLong")]
public class CameraOrthoLong : MonoBehaviour {
	
	public float zoomStandard;
	public float zoomInMax;
	public float zoomOutMax;
	public float zoomRate;
	
	/// <summary>
	/// Starts false, so the zoom keys do nothing until a broadcast turns input on.
	/// </summary>
	private bool acceptInput;
	
	void Awake () {
		Messenger.AddListener("turn on input", CameraInputOn);
		Messenger.AddListener("turn off input", CameraInputOff);
		Messenger<int>.AddListener(gameObject.name + " input", CameraInput);
		
		Messenger.AddListener("messengers off", MessengersOff);
	}
	
	void MessengersOff () {
		Messenger.RemoveListener("turn on input", CameraInputOn);
		Messenger.RemoveListener("turn off input", CameraInputOff);
		Messenger<int>.RemoveListener(gameObject.name + " input", CameraInput);
		
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	
	void Start () {
		ResetCameraZoom();
	}
	
	void Update () {
		if(acceptInput) {
			if(Input.GetButton("Zoom In")) {
				if(camera.orthographicSize > zoomInMax) {
					camera.orthographicSize -= zoomRate * Time.deltaTime;
				}
			} else if(Input.GetButton("Zoom Out")) {
				// zoomOutMax is the largest size. Like the zoom-in bound, it is checked before
				// stepping, so one frame may carry the size slightly past it.
				if(camera.orthographicSize < zoomOutMax) {
					camera.orthographicSize += zoomRate * Time.deltaTime;
				}
			} else if(Input.GetButtonDown("Zoom Standard")) {
				ResetCameraZoom();
			}
		}
	}
	
	private void ResetCameraZoom () {
		camera.orthographicSize = zoomStandard;
	}

	// input control
	private void CameraInput (int onOff) {
		if(onOff == 1) {
			acceptInput = true;
		} else {
			acceptInput = false;
		}
	}
	
	private void CameraInputOn () {
		acceptInput = true;
	}
	
	private void CameraInputOff () {
		acceptInput = false;
	}
	
	private void CameraSwitchInput () {
		acceptInput = acceptInput ? false : true;
	}
}
