/*
 * Shows one announcement whose text, kind, slide time and easing are read from the PopupManager in
 * Awake, then animated in Start from viewport x -0.5, past the left edge, toward 0.5, the centre.
 * The kind decides the rest. "temp" slides in, later slides out to the right and destroys itself.
 * "on" slides in and stays. "end" waits before sliding in and becomes a clickable button that
 * broadcasts "end game".
 */
using UnityEngine;

public class GUIPopupAnnouncement : MonoBehaviour {
	
	string holdText;
	bool isEndButton;
	
	float length;
	string msgType;
	string msg;
	iTween.EasingType easeType;

	PopupManager popupManager;
	
	void Awake(){
		popupManager = (PopupManager) GameObject.FindGameObjectWithTag("manager").GetComponent("PopupManager");
		length = popupManager.length;
		easeType = popupManager.easingType;
		msg = popupManager.announcement;
		msgType = popupManager.announcementType;
	}

	void Start(){
		const float X_LEFT = -0.5f, X_MIDDLE = 0.5f, X_RIGHT = 1.5f; // x-axis positions
		const float Y_ORIGIN = 0.5f; // y-axis origin
		const float Z_ORIGIN = 5.0f; // z-axis origin
		guiText.text = msg;
		switch (msgType){
			case "temp":
				transform.position = new Vector3(X_LEFT, Y_ORIGIN, Z_ORIGIN);
				iTween.moveTo(gameObject, length, null, new Vector3(X_MIDDLE, Y_ORIGIN, Z_ORIGIN), easeType);
				// The exit starts length*1.44 after the entry began. With length 2, the label
				// arrives at 2 s, leaves at 2.88 s and reaches DestroyMe at 4.88 s.
				iTween.moveTo(gameObject, length, length*1.44f, new Vector3(X_RIGHT, Y_ORIGIN, Z_ORIGIN), easeType, "DestroyMe", null);
				break;
			case "on":
				transform.position = new Vector3(X_LEFT, Y_ORIGIN, Z_ORIGIN);
				iTween.moveTo(gameObject, length, null, new Vector3(X_MIDDLE, Y_ORIGIN, Z_ORIGIN), easeType);
				break;
			case "end":
				transform.position = new Vector3(X_LEFT, Y_ORIGIN, Z_ORIGIN);
				// holdText keeps the bare message so the hover, exit and click handlers can
				// rebuild it inside different brackets.
				holdText = guiText.text;
				guiText.text = "[ " + guiText.text + " ]";
				isEndButton = true;
				const float DELAY = 8.0f;
				iTween.moveTo(gameObject, length, DELAY, new Vector3(X_MIDDLE, Y_ORIGIN, Z_ORIGIN), easeType);
				break;
			default:
				Debug.LogError("Wrong msg type in guiPopupAnnouncement. msgType = " + msgType);
				break;
		}
		
	}
	
	// handle what happens if is prompt
	void OnMouseOver(){
		if (isEndButton) {
			guiText.text = "{ " + holdText + " }"; 
		}
	}
	
	void OnMouseExit(){
		if (isEndButton) { 
			guiText.text = "[ " + holdText + " ]";
		}
	}
	
	void OnMouseDown(){
		if (isEndButton) {
			guiText.text = "« " + holdText + " »";
			Messenger.Broadcast("end game");
		}
	}
	
	void DestroyMe(){
		Destroy(gameObject);
	}
}
