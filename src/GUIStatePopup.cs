/*
 * Shows a short label for the current action state read from the PopupManager, coloured with the
 * matching GameManager colour. It floats the label to y 1.25 over 4 seconds and then destroys
 * itself. Any other state leaves the text and colour unchanged.
 */
using UnityEngine;

public class GUIStatePopup : MonoBehaviour {

	string attackText = "< Attack >";
	string moveText = "< Move >";
	string rotateText = "< Rotate >";
	float length = 4;
	
	PopupManager pm;
	GameManager gm;
	
	void Awake(){
		Messenger.AddListener("popup state destroy", DestroyMe);
		
		Messenger.AddListener("messengers off", MessengersOff);
		
		pm = (PopupManager) GameObject.FindGameObjectWithTag("manager").GetComponent("PopupManager");
		gm = (GameManager) GameObject.FindGameObjectWithTag("manager").GetComponent("GameManager");
	}
	
	void Start () {
		switch(pm.currentState){
		case "attack":
			guiText.text = attackText;
			guiText.material.SetColor("_Color", gm.actionAttackColor);
			break;
		case "move":
			guiText.text = moveText;
			guiText.material.SetColor("_Color", gm.actionMoveColor);
			break;
		case "rotate":
			guiText.text = rotateText;
			guiText.material.SetColor("_Color", gm.actionRotateColor);
			break;
		}
		iTween.moveTo(gameObject, length, null, new Vector3(gameObject.transform.position.x,1.25f,0f), pm.easingType, "DestroyMe", null);
	}
	
	void DestroyMe(){
		// Removing the listeners first stops the messenger from calling into a destroyed object,
		// whether the end comes from the move or from "popup state destroy".
		MessengersOff();
		Destroy(gameObject);
	}
	
	void MessengersOff(){
		Messenger.RemoveListener("popup state destroy", DestroyMe);
		
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
}
