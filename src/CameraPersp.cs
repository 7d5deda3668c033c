/*
 * Zooms a perspective camera from held zoom buttons or the mouse wheel by lowering its local y,
 * raising its local z and reducing its x angle together, or doing the reverse. It also shakes the
 * camera when a king piece is hit. Awake turns each configured range into a per-second rate, and
 * Update applies the moves while acceptInput is true, a flag set by the input broadcasts. Each of
 * the three motions stops at its own bound independently.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Cameras/Persp")]
public class CameraPersp : MonoBehaviour {
	
	public float mousewheelScale;
	
	public float yZoomOutMax;
	public float yZoomInMax;
	private float yZoomRate;
	
	public float zZoomOutMax;
	public float zZoomInMax;
	private float zZoomRate;
	
	public float rotateMax;
	public float rotateMin;
	public float rotateDefault;
	private float rotateRate;

	public float fovInMax;
	public float fovOutMax;
	public float fovStandard;
	public float fovRate;

	public float shakeRate;
	public float startLength;
	public float startDelay;
	public float xStartFrom;
	public float yStartFrom;
	public float zStartFrom;
	public float xRotateFrom;
	public float yRotateFrom;
	public float zRotateFrom;
	/// <summary>
	/// Public, so the value set in the Inspector is the starting state before any input broadcast.
	/// </summary>
	public bool acceptInput;
	
	void Awake () {
		Messenger.AddListener("turn on input", CameraInputOn);
		Messenger.AddListener("turn off input", CameraInputOff);
		Messenger<int>.AddListener(gameObject.name + " input", CameraInput);
		Messenger<string, int>.AddListener("piece got hit", PieceHit);
		
		Messenger.AddListener("messengers off", MessengersOff);
		
		// Each rate is the full span of its range, so holding a zoom button crosses the whole
		// range in about one second; for example, y bounds of 10 and 20 give 10 units per second.
		yZoomRate = Mathf.Abs(yZoomOutMax-yZoomInMax);
		zZoomRate = Mathf.Abs(zZoomOutMax-zZoomInMax);
		rotateRate = Mathf.Abs(rotateMax-rotateMin);
	}
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(acceptInput) {
			if(Input.GetButton("Zoom In")) {
				// yZoomInMax is a lower bound on y and zZoomInMax an upper bound on z. Both are
				// checked before the step, so one frame may pass them slightly.
				if(camera.transform.localPosition.y > yZoomInMax) {
					// The position is rebuilt from the current local position, so the z step below
					// reads this already-moved y and both changes are kept.
					camera.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - yZoomRate*Time.deltaTime, transform.localPosition.z);
				}
				if(camera.transform.localPosition.z < zZoomInMax) {
					camera.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + zZoomRate*Time.deltaTime);
				}
				// localEulerAngles reports angles from 0 to 360, so rotateMin and rotateMax are
				// compared within that range.
				if(camera.transform.localEulerAngles.x > rotateMin) {
					camera.transform.localEulerAngles = new Vector3(transform.localEulerAngles.x - rotateRate*Time.deltaTime, transform.localEulerAngles.y, transform.localEulerAngles.z);
				}
			} else if(Input.GetButton("Zoom Out")) {
				if(camera.transform.localPosition.y < yZoomOutMax) {
					camera.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + yZoomRate*Time.deltaTime, transform.localPosition.z);
				}
				if(camera.transform.localPosition.z > zZoomOutMax) {
					camera.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - zZoomRate*Time.deltaTime);
				}
				if(camera.transform.localEulerAngles.x < rotateMax) {
					camera.transform.localEulerAngles = new Vector3(transform.localEulerAngles.x + rotateRate*Time.deltaTime, transform.localEulerAngles.y, transform.localEulerAngles.z);
				}
			} else if(Input.GetAxis("Mouse ScrollWheel") > 0) {
				if(camera.transform.localPosition.y > yZoomInMax) {
					camera.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - yZoomRate*Time.deltaTime*mousewheelScale, transform.localPosition.z);
				}
				if(camera.transform.localPosition.z < zZoomInMax) {
					camera.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + zZoomRate*Time.deltaTime*mousewheelScale);
				}
				if(camera.transform.localEulerAngles.x > rotateMin) {
					camera.transform.localEulerAngles = new Vector3(transform.localEulerAngles.x - rotateRate*Time.deltaTime*mousewheelScale, transform.localEulerAngles.y, transform.localEulerAngles.z);
				}
			} else if(Input.GetAxis("Mouse ScrollWheel") < 0) {
				if(camera.transform.localPosition.y < yZoomOutMax) {
					camera.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + yZoomRate*Time.deltaTime*mousewheelScale, transform.localPosition.z);
				}
				if(camera.transform.localPosition.z > zZoomOutMax) {
					camera.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - zZoomRate*Time.deltaTime*mousewheelScale);
				}
				if(camera.transform.localEulerAngles.x < rotateMax) {
					camera.transform.localEulerAngles = new Vector3(transform.localEulerAngles.x + rotateRate*Time.deltaTime*mousewheelScale, transform.localEulerAngles.y, transform.localEulerAngles.z);
				}
			} else if(Input.GetButtonDown("Zoom Standard")) {
				
			}
		}
	}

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
	
	private void PieceHit (string pieceType, int damage) {
		// Only a king shakes the camera, with x and z amplitude proportional to damage; for
		// example, damage 3 and shakeRate 0.1 give (0.3, 0, 0.3).
		if(pieceType == "king") {
			iTween.shake(gameObject, null, null, new Vector3(damage*shakeRate,0,damage*shakeRate));
		}
	}
	
	void MessengersOff () {
		Messenger.RemoveListener("turn on input", CameraInputOn);
		Messenger.RemoveListener("turn off input", CameraInputOff);
		Messenger<int>.RemoveListener(gameObject.name + " input", CameraInput);
		Messenger<string, int>.RemoveListener("piece got hit", PieceHit);
		
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
}
