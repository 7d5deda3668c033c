/*
 * Sets a camera's field of view from the zoom buttons and shakes the camera when a king is hit,
 * all driven by Messenger events. Awake subscribes to global input on and off, to an input channel
 * named after this object, to hit reports and to a shutdown event that removes every subscription.
 * Start resets the field of view and, if any start offset is set, plays an intro move and
 * rotation.
 */
using UnityEngine;

// Input messengers are turned off/on with input = on/off

public class CameraTwoThirds : MonoBehaviour
{
	public float maxZoomOut;
	public float maxZoomIn;
	private float defaultZoom;
	private float currentZoom;

	public float zoomTime, zoomAmount;
	
	public float fovStandard;
	public float fovInMax, fovOutMax, fovRate;

	public float shakeRate;

	public bool acceptInput;

	public float startLength, startDelay;

	public float xStartFrom, yStartFrom, zStartFrom;
	public float xRotateFrom, yRotateFrom, zRotateFrom;



	// Use this for initialization
	void Awake ()
	{
		Messenger.AddListener("turn on input", CameraInputOn);
		Messenger.AddListener("turn off input", CameraInputOff);
		// The event name is built from this object's name, e.g. an object named "Cam" listens for
		// "Cam input"; MessengersOff must build the same string to unsubscribe.
		Messenger<int>.AddListener(gameObject.name + " input", CameraInput);
		Messenger<string,int>.AddListener("piece got hit", PieceHit);
		Messenger.AddListener("messengers off", MessengersOff);


		defaultZoom = transform.position.y;
		currentZoom = defaultZoom;
	}
	
	void Start()
	{
		ResetCameraFOV ();

		// Any nonzero start offset turns the intro on; the rotate-from values are only used inside
		// this branch.
		if (xStartFrom != 0 || yStartFrom != 0 || zStartFrom != 0)
		{
			iTween.moveFrom(gameObject, startLength, startDelay, new Vector3(xStartFrom, yStartFrom, zStartFrom), iTween.EasingType.easeInOutCubic);
			iTween.rotateFrom(gameObject, startLength, startDelay, new Vector3(xRotateFrom, yRotateFrom, zRotateFrom), iTween.EasingType.easeInOutCubic);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (acceptInput)
		{
			// Because of the else-if chain, Zoom In wins over Zoom Out and over the reset in the
			// same frame. Narrowing stops only after fov passes fovInMax, so one step can
			// overshoot: fov 30.5, fovRate 60 and deltaTime 0.02 give 29.3 with fovInMax 30.
			if (Input.GetButton("Zoom In"))
			{
				if (camera.fov > fovInMax)
				{
					camera.fov -= fovRate * Time.deltaTime;
				}
			}
			else if (Input.GetButton("Zoom Out"))
			{
				if (camera.fov < fovOutMax)
				{
					camera.fov += fovRate * Time.deltaTime;
				}
			}
			else if (Input.GetButtonDown("Zoom Standard") || Input.GetKeyDown(KeyCode.Mouse2))
			{
				ResetCameraFOV();
			}
		}
	}

	private void ResetCameraFOV()
	{
		camera.fieldOfView = fovStandard;
	}

	private void CameraInput(int onOff)
	{
		// Any value other than 1, including 0 or a negative number, turns input off.
		if (onOff == 1)
		{
			acceptInput = true;
		}
		else
		{
			acceptInput = false;
		}
	}

	private void CameraInputOn()
	{
		acceptInput = true;
	}

	private void CameraInputOff()
	{
		acceptInput = false;
	}

	private void CameraSwitchInput()
	{
		acceptInput = acceptInput ? false : true;
	}

	private void PieceHit(string pieceType, int damage)
	{
		if (pieceType == "king")
		{
			// The shake amount grows with damage on x and z only, e.g. damage 4 with shakeRate
			// 0.05 gives 0.2 on each axis.
			iTween.shake(gameObject, null, null, new Vector3(damage * shakeRate, 0, damage * shakeRate));
		}
	}

	private void MessengersOff()
	{
		Messenger.RemoveListener("turn on input", CameraInputOn);
		Messenger.RemoveListener("turn off input", CameraInputOff);
		Messenger<int>.RemoveListener(gameObject.name + " input", CameraInput);
		Messenger<string,int>.RemoveListener("piece got hit", PieceHit);
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
}
