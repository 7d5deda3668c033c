/*
 * Acts as the on-screen key for one action state, swapping its text and material between base,
 * hover and selected looks. A "gui state" message naming its stateID selects it with that action's
 * GameManager colour. Before doing so, it broadcasts a deselect that every key obeys, this one
 * included. Hover comes from the mouse or from a sister GUIStateText label through "gui state text
 * enter" and "gui state text exit", and mouse hovers on the key are echoed back to those labels.
 */
using UnityEngine;

public class GUIStateKeys : MonoBehaviour {

	public string stateID; // move | attack | rotate
	
	public string hoverText;
	public string altText; // text shown when tank has selected this state
	private string baseText; 
	
	public Material onMaterial;
	public Material offMaterial;
	
	bool isSelected;
	float alphaColor = 233;
	
	string currentState;
	GameManager gm;

	void Awake(){
		Messenger<string>.AddListener("gui state", Selected);
		Messenger.AddListener("gui stats state deselect", Deselect);
		Messenger<string>.AddListener("gui state text enter", StateTextEnter);
		Messenger.AddListener("gui state text exit", StateTextOff);
		
		Messenger.AddListener("messengers off", MessengersOff);
		
		gm = (GameManager) GameObject.FindGameObjectWithTag("manager").GetComponent("GameManager");
		// Captured in Awake so that Deselect and StateTextOff can restore the text set in the
		// editor.
		baseText = gameObject.guiText.text;
	}

	void Start(){
	}
	
	void OnMouseEnter(){
		Messenger.Broadcast("gui mouse enter");
		Messenger<string>.Broadcast("gui state key enter", stateID);
		StateTextOn();
	}
	
	void OnMouseExit(){
		Messenger.Broadcast("gui mouse exit");
		Messenger.Broadcast("gui state key exit");
		StateTextOff();
	}
	
	void Selected(string state){
		if (state == "attack" && stateID == "attack") {
			// This key also receives the deselect, and it runs first. It clears isSelected, so
			// StateTextOn below makes a fresh material copy before isSelected is set again and the
			// colour is applied.
			Messenger.Broadcast("gui stats state deselect"); // deselct everything else
			StateTextOn();
			isSelected = true;
			gameObject.guiText.material.SetColor("_Color", gm.actionAttackColor);
			gameObject.guiText.text = altText;
		}
		else if (state == "move" && stateID == "move") {
			Messenger.Broadcast("gui stats state deselect");
			StateTextOn();
			isSelected = true;
			gameObject.guiText.material.SetColor("_Color", gm.actionMoveColor);
			gameObject.guiText.text = altText;
		}
		else if (state == "rotate" && stateID == "rotate"){
			Messenger.Broadcast("gui stats state deselect");
			StateTextOn();
			isSelected = true;
			gameObject.guiText.material.SetColor("_Color", gm.actionRotateColor);
			gameObject.guiText.text = altText;
		} 
	}
	
	// * public calls *
	void StateTextEnter(string state){
		if (state == stateID) StateTextOn();
	}
	
	void StateTextOff(){
		// While the key is selected, the tinted copy and altText stay. Otherwise the shared off
		// material and the base text return.
		gameObject.guiText.material = isSelected ? gameObject.guiText.material : offMaterial;
		guiText.text = isSelected ? altText : baseText;
	}
	
	void StateTextOn(){
		// A copy, so the action colour that Selected sets stays on this key and off the shared asset.
		gameObject.guiText.material = isSelected ? gameObject.guiText.material : new Material(onMaterial);
		guiText.text = hoverText;
	}
	
	// * selected call, full deselect -- note: separate implementation needed to preserve hover text for highlighting
	void Deselect(){
		guiText.material = offMaterial;
		isSelected = false;
		gameObject.guiText.text = baseText;
	}
	
	void MessengersOff(){
		Messenger<string>.RemoveListener("gui state", Selected);
		Messenger.RemoveListener("gui stats state deselect", Deselect);
		Messenger<string>.RemoveListener("gui state text enter", StateTextEnter);
		Messenger.RemoveListener("gui state text exit", StateTextOff);
		
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
}
