using UnityEngine;

/// <summary>
/// Follows the active king or a fixed start pose, pans from keys or mouse drag, and turns in fixed
/// steps around the y axis.
/// </summary>
public class CameraTarget : MonoBehaviour
{
	private float rotateYamount; 	// Override so we only rotate the y axis
	private bool acceptInput = true;

	public float rotateTime;
	public float movementTime;
	public float turnRotateTime, turnMoveTime, rotationIncrement;

	public float startTime;
	public float startXRot, startYRot, startZRot;
	public float startXLoc, startYLoc, startZLoc;

	private float baseYLoc;
	private float baseXRot;
	private float baseZRot;

	private Vector3 startPosition;
	private Vector3 startRotation;

	private Vector3 kingPosition;
	private Vector3 kingRotation;

	public iTween.EasingType easeType;
	public iTween.EasingType turnEaseType;

	public bool doStartAnimation;
	public bool invertPanHold;
	public bool centerOnKing;

	public float panRate;
	public float panHoldRate;

	private void Awake()
	{
		Messenger.AddListener("turn on input", CameraInputOn);
		Messenger.AddListener("turn off input", CameraInputOff);
		// The turn number is passed on to ask where that player's king stands; the answer comes
		// back as "king location".
		Messenger<int,int>.AddListener("turn info", FindKingLocation);
		Messenger<float,float,float>.AddListener("king location", CameraOnLocation);
		Messenger.AddListener("messengers off", MessengersOff);
	}

	// Use this for initialization
	void Start ()
	{
		// StartAnimation also records startPosition and the base height and tilt, so without it
		// ResetCameraTarget and CameraOnLocation work from zeroed values.
		if (doStartAnimation)
		{
			StartAnimation();
		}

	}

	// Update is called once per frame
	void Update ()
	{
		if (acceptInput)
		{
			if (Input.GetButton ("Pan Up"))
			{
				// Pan Up moves along negative z, so the rig's forward axis points away from the
				// board's "up".
				transform.Translate (new Vector3 (0, 0, -panRate * Time.deltaTime));
			}

			if (Input.GetButton ("Pan Down"))
			{
				transform.Translate (new Vector3 (0, 0, panRate * Time.deltaTime));
			}

			if (Input.GetButton ("Pan Left"))
			{
				transform.Translate (new Vector3 (panRate * Time.deltaTime, 0, 0));
			}

			if (Input.GetButton ("Pan Right"))
			{
				transform.Translate (new Vector3 (-panRate * Time.deltaTime, 0, 0));
			}

			if (Input.GetButton ("Pan Hold"))
			{
				if (invertPanHold)
				{
					transform.Translate (Vector3.right * -Input.GetAxis ("Mouse Horizontal") * panHoldRate);
					transform.Translate (Vector3.forward * -Input.GetAxis ("Mouse Vertical") * panHoldRate);
				}
				else
				{
					transform.Translate (Vector3.right * Input.GetAxis ("Mouse Horizontal") * panHoldRate);
					transform.Translate (Vector3.forward * Input.GetAxis ("Mouse Vertical") * panHoldRate);
				}
			}

			if (Input.GetButtonDown ("Zoom Standard"))
			{
				ResetCameraTarget ();
			}

			if (Input.GetKeyDown (KeyCode.LeftShift))
			{
				// GetKeyDown fires once per press, so this turns by one frame's worth of panRate,
				// a very small angle.
				transform.Rotate (new Vector3 (0, panRate * Time.deltaTime, 0));
			}

			if (Input.GetKeyDown (KeyCode.RightShift))
			{
				transform.Rotate (new Vector3 (0, -panRate * Time.deltaTime, 0));
			}

			if (Input.GetButtonDown ("Rotate Camera Left"))
			{
				RotateTarget (rotationIncrement);
			}
		
			if (Input.GetButtonDown ("Rotate Camera Right"))
			{
				RotateTarget (-rotationIncrement);
			}
		}
	}

	private void StartAnimation()
	{
		// The resting pose is recorded before the offsets below are applied; the tweens then carry
		// the rig back to it.
		startPosition = transform.position;
		baseYLoc = transform.position.y;
		startRotation = transform.rotation.eulerAngles;
		baseXRot = transform.rotation.eulerAngles.x;
		baseZRot = transform.rotation.eulerAngles.z;
		// Until the first "king location" answer the turn's pose is the start pose.
		kingPosition = startPosition;
		kingRotation = startRotation;

		transform.Rotate (new Vector3 (startXRot, startYRot, startZRot));
		transform.Translate (new Vector3 (startXLoc, startYLoc, startZLoc));

		// Both tweens share startTime and easeType so position and rotation arrive together.
		iTween.moveTo (gameObject, startTime, null, startPosition, easeType);
		iTween.rotateTo (gameObject, startTime, null, startRotation, easeType);
	}

	private void ResetCameraTarget()
	{
		// Set rotate Y to 0 so we can start over.
		rotateYamount = 0;

		// Any extra turn from RotateTarget is dropped; the target is the plain king or start pose.
		if (centerOnKing)
		{
			// Move the camera to the spot and put it in the perfect place to start.
			iTween.moveTo(gameObject, movementTime, null, kingPosition, easeType);
			// Move the camera to the correct rotation for the piece
			iTween.rotateTo(gameObject, rotateTime, null, kingRotation, easeType);
		}
		else
		{
			iTween.moveTo (gameObject, movementTime, null, startPosition, easeType);
			// Move the camera to the correct rotation for the piece
			iTween.rotateTo (gameObject, rotateTime, null, startRotation, easeType);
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

	private void FindKingLocation(int round, int turn)
	{
		// Round 1 turn 1 is skipped, so the opening shot is not cut short by a move to the king.
		if (centerOnKing && (round != 1 || turn != 1))
		{
			Messenger<int>.Broadcast("find king location", turn);
		}
	}

	/// <summary>
	/// The angle must be in [0, 360); any other value leaves kingPosition as it was.
	/// </summary>
	private void CameraOnLocation(float xLoc, float zLoc, float yPieceAngle)
	{
		// Maintain a constant distance of the camera to the piece regardless of the board location.
		float cameraOffsetConstantFromCenter = -3.5f;
		// Each 90 degree quadrant puts the camera 3.5 units behind the piece along one axis; for
		// example x=2, z=5 at 0 degrees gives (2, baseY, 8.5).
		if (yPieceAngle >= 0 && yPieceAngle < 45)
		{
			kingPosition = new Vector3 (xLoc, baseYLoc, zLoc - cameraOffsetConstantFromCenter);
		}
		else if ((yPieceAngle >= 45 && yPieceAngle < 135))
		{
			kingPosition = new Vector3 (xLoc - cameraOffsetConstantFromCenter, baseYLoc, zLoc);
		}
		else if (yPieceAngle >= 135 && yPieceAngle < 225)
		{
			kingPosition = new Vector3 (xLoc, baseYLoc, zLoc + cameraOffsetConstantFromCenter);
		}
		else if (yPieceAngle >= 225 && yPieceAngle < 360)
		{
			kingPosition = new Vector3 (xLoc + cameraOffsetConstantFromCenter, baseYLoc, zLoc);
		}

		// Adding 180 makes the camera look back toward the piece, using the tilt saved in
		// StartAnimation.
		kingRotation = new Vector3 (baseXRot, yPieceAngle + 180, baseZRot);

		// Move the camera to the spot and put it in the perfect place to start.
		if (centerOnKing)
		{
			iTween.moveTo (gameObject, turnMoveTime, null, kingPosition, turnEaseType);
			// Move the camera to the correct rotation for the piece
			iTween.rotateTo (gameObject, turnRotateTime, null, kingRotation, turnEaseType);
		}
		else
		{
			iTween.moveTo (gameObject, turnMoveTime, null, startPosition, turnEaseType);
			// Move the camera to the correct rotation for the piece
			iTween.rotateTo (gameObject, turnRotateTime, null, startRotation, turnEaseType);
		}
		// Set rotate Y to 0 so we can start over.
		rotateYamount = 0;

	}

	/// <summary>
	/// Input stays off until the tween calls CameraInputOn, so clicks during a turn are ignored
	/// instead of stacking.
	/// </summary>
	private void RotateTarget(float angleChange)
	{
		CameraInputOff ();
		rotateYamount += angleChange;
	
		// A full turn in either direction resets the sum to 0; 360 and 0 look the same, so the
		// view does not jump.
		if (rotateYamount >= 360)
		{
			rotateYamount = 0;
		}
		else if (rotateYamount <= -360)
		{
			rotateYamount = 0;
		}

		Vector3 rotationAmountVector = new Vector3 (0f, rotateYamount, 0f);
	
		if (centerOnKing)
		{
			iTween.rotateTo (gameObject, rotateTime, null, kingRotation + rotationAmountVector, easeType, "CameraInputOn", null);
		}
		else
		{
			iTween.rotateTo (gameObject, rotateTime, null, startRotation + rotationAmountVector, easeType, "CameraInputOn", null);
		}
	}

	/// <summary>
	/// Every listener added in Awake must be removed here, or the messenger keeps calling a
	/// destroyed object.
	/// </summary>
	private void MessengersOff()
	{
		Messenger.RemoveListener("turn on input", CameraInputOn);
		Messenger.RemoveListener("turn off input", CameraInputOff);
		Messenger<int,int>.RemoveListener("turn info", FindKingLocation);
		Messenger<float,float,float>.RemoveListener("king location", CameraOnLocation);
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
}
