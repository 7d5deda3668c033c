/*
 * Colours one action-state label with four colours. It uses stateOnColor or stateOffColor while
 * the label is hovered or is the current state, and activeColor or inactiveColor otherwise; the
 * first colour of each pair means lit. Hovering the label lights the matching GUIStateKeys key,
 * and the key's own hover and exit light and dim the label. The per-action "gui stats state"
 * messages dim the matching label once that action is used and light it while the action is still
 * available.
 */
using UnityEngine;

public class GUIStateText : MonoBehaviour {

	public string stateID; // attack | move | rotate
	
	public Color activeColor;
	public Color inactiveColor;
	public Color stateOnColor;
	public Color stateOffColor;
	
	bool isHover;
	bool isCurrentState;
	
	void Awake(){
		Messenger.AddListener("gui state text off", StateTextOff);
		Messenger<bool>.AddListener("gui stats state attack", AttackTextUpdate);
		Messenger<bool>.AddListener("gui stats state move", MoveTextUpdate);
		Messenger<bool>.AddListener("gui stats state rotate", RotateTextUpdate);
		Messenger<string>.AddListener("gui state", SetState);
		Messenger<string>.AddListener("gui state key enter", StateTextEnter);
		Messenger.AddListener("gui state key exit", StateTextOff);
		
		Messenger.AddListener("messengers off", MessengersOff);
	}
	
	
	void MessengersOff(){
		Messenger.RemoveListener("gui state text off", StateTextOff);
		Messenger<bool>.RemoveListener("gui stats state attack", AttackTextUpdate);
		Messenger<bool>.RemoveListener("gui stats state move", MoveTextUpdate);
		Messenger<bool>.RemoveListener("gui stats state rotate", RotateTextUpdate);
		Messenger<string>.RemoveListener("gui state", SetState);
		Messenger<string>.RemoveListener("gui state key enter", StateTextEnter);
		Messenger.RemoveListener("gui state key exit", StateTextOff);
		
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	
	void OnMouseEnter(){
		isHover = true;
		// The current state's key is left alone, so hovering its label sends nothing to it.
		if ( !isCurrentState ) { 
			Messenger.Broadcast("gui mouse enter");
			Messenger<string>.Broadcast("gui state text enter", stateID); // send to sister key
		}
		// Every label dims on this broadcast, this one included, so StateTextOn has to follow it
		// to leave only the hovered label lit.
		Messenger.Broadcast("gui state text off"); // so only one popup appears at a time
		StateTextOn();
	}
	
	void OnMouseExit(){
		isHover = false;
		if ( !isCurrentState ){ 
			Messenger.Broadcast("gui mouse exit");
			Messenger.Broadcast("gui state text exit");
		}
		StateTextOff();
	}
	
	void SetState(string toState){
		if ( stateID == toState ){ // going to this state
			// For example, a hovered label that becomes current turns stateOnColor, and a label
			// that stops being current while not hovered turns inactiveColor.
			guiText.material.color = isHover ? stateOnColor : stateOffColor;
			isCurrentState = true;
		} else {
			guiText.material.color = isHover ? activeColor : inactiveColor;
			isCurrentState = false;
		}
	}
	
	void StateTextOn(){
		gameObject.guiText.material.color = (isCurrentState || isHover) ? stateOnColor : activeColor;
	}
	
	void StateTextOff(){
		gameObject.guiText.material.color = (isCurrentState || isHover) ? stateOffColor : inactiveColor;
	}
	
	void StateTextEnter(string state){
		if (state == stateID) StateTextOn();
	}
	
	void AttackTextUpdate(bool hasAttacked){
		if ( stateID == "attack"){
			if ( !hasAttacked ) StateTextOn();
			else StateTextOff();
		}
	}
	
	void MoveTextUpdate(bool hasMoved){
		if ( stateID == "move"){
			if ( !hasMoved ) StateTextOn();
			else StateTextOff();
		}
	}
	
	void RotateTextUpdate(bool hasRotated){
		if ( stateID == "rotate"){
			if ( !hasRotated ) StateTextOn();
			else StateTextOff();
		}
	}





}
