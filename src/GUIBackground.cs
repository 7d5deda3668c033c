/*
 * Animates a popup background whose behaviour comes from the PopupManager's backgroundType, read
 * once in Start. Each case places the object at (0.5, 0.5, 4) or below it and fades, moves or
 * scales it. The start and announcement cases destroy the object when done. The on case takes the
 * cursor and input until popup background off fades it out and restores input.
 */
using UnityEngine;
using System.Collections;

public class GUIBackground : MonoBehaviour
{
	private PopupManager pm;
	private float scaleTime = 1f;
	private iTween.LoopType loopType;

	private float length = 1.44f;
	private float xPos = 0.5f;
	private float yPos = 0.5f;
	private float zPos = 4f;

	private void Awake()
	{
		Messenger.AddListener("popup background off",BackgroundOff);
		Messenger.AddListener("messengers off", MessengersOff);

		// Start reads backgroundType from this cached manager, so the object tagged manager must
		// carry a PopupManager.
		pm = (PopupManager)GameObject.FindGameObjectWithTag("manager").GetComponent(typeof(PopupManager));
	}

	void Start ()
	{
		switch (pm.backgroundType)
		{
		case "start":
			transform.localScale = new Vector3(1f,1f,1f);
			transform.position = new Vector3(xPos, yPos, zPos);

			// DestroyMe is called by name when the fade ends; it removes the listeners before
			// destroying the object.
			iTween.fadeTo(gameObject, length, null, 0, pm.easingType, "DestroyMe", null);


			break;

		case "announcement":
			transform.position = new Vector3(xPos, yPos, zPos);

			iTween.fadeFrom(gameObject, length, null, 0, pm.easingType);
			// The fade-out is delayed by length, so the background fades in over 1.44 s and then
			// straight out over the next 1.44 s.
			iTween.fadeTo(gameObject, length, length, 0, pm.easingType, "DestroyMe", null);

			break;

		case "on":
			// Sends gui off to input listeners and shows the cursor while this background is up;
			// BackgroundOff sends on to undo the input change.
			Messenger<string>.Broadcast("set input", "gui off");
			Screen.showCursor = true;

			transform.localScale = new Vector3(1f,1f,1f);
			transform.position = new Vector3(xPos, yPos, zPos);

			FadeIn();

			break;

		case "end":

			transform.localScale = new Vector3(0f,0f,1f);
			transform.position = new Vector3(xPos, -yPos, zPos);
			
			// With length 1.44, the object rises from y -0.5 to 0.5 from 10 s to 10.72 s, widens
			// to full x at zero height until 11.44 s, then grows to full height until 12.16 s.
			float delay = 10f;

			iTween.fadeFrom(gameObject, length, null, 0, pm.easingType);
			iTween.moveTo(gameObject, length / 2, delay, new Vector3(xPos, yPos, zPos), pm.easingType);
			iTween.scaleTo(gameObject, length /2 , delay + length/ 2, new Vector3(1f,0f,1f), pm.easingType);
			iTween.scaleTo(gameObject, length /2 , delay + length, new Vector3(1f,1f,1f), pm.easingType);

			break;
			
		default:
			Debug.LogError ("Wrong background type for GUIBackground. Type = " + pm.backgroundType );
			break;
		}

	}

	private void FadeIn()
	{
		iTween.fadeFrom(gameObject, length, null, 0, pm.easingType);
	}

	private System.Collections.IEnumerator Waiting(float length)
	{
		yield return new WaitForSeconds (length);
	}

	private void MoveOffScreen()
	{
		iTween.fadeTo(gameObject, length, length * 2, 0, pm.easingType);
		// Flips the sign of y, e.g. 0.5 becomes -0.5.
		iTween.moveTo(gameObject, length / 2, length * 2, new Vector3(transform.position.x, -transform.position.y, transform.position.z), pm.easingType, "DestroyMe", null);
	}

	private void BackgroundOff()
	{
		iTween.fadeTo(gameObject, length, null, 0, pm.easingType, "DestroyMe", null);

		Messenger<string>.Broadcast("set input", "on");
	}

	private void DestroyMe()
	{
		// Listeners are removed first so later broadcasts no longer reach this component.
		MessengersOff ();
		Destroy (gameObject);
	}

	private void MessengersOff ()
	{
		Messenger.RemoveListener("popup background off", BackgroundOff);
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
}
