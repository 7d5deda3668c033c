using UnityEngine;

/// <summary>
/// Menu button: slides like a menu label, swaps text and colour on hover, and reports its buttonID
/// on click.
/// </summary>
public class GUIMenuTextButton : MonoBehaviour {

	public string id; // for page
	
	Vector3 startLoc;
	Vector3 onLoc;
	
	GUIMenuManager mm;
	
	/// <summary>
	/// The manager is sent this, not the page id, so several buttons can share one page.
	/// </summary>
	public string buttonID; // for id of button, different from page id

	bool isSelected; // selected
	bool isHover; // has a mouse hovering atop this
	
	string baseText;
	public string hoverText; // text shown on mouse hover
	public string clickText;
	
	Color baseColor;
	
	// INITIALIZATION
	void Awake(){
		Messenger<string>.AddListener("menu text", TextOn);	
		Messenger.AddListener("menu off", TextOff);
		Messenger.AddListener("messengers off", MessengersOff);
		mm = (GUIMenuManager) GameObject.FindGameObjectWithTag("manager").GetComponent("GUIMenuManager");
	}
	
	void Start(){
		startLoc = new Vector3(mm.textOffXLoc, gameObject.transform.position.y, gameObject.transform.position.z);
		onLoc = new Vector3(mm.textXLoc, gameObject.transform.position.y, gameObject.transform.position.z);
		transform.position = startLoc;
		
		baseText = guiText.text;
		// Read in Start, before any hover, so exit can restore the scene's own colour and text.
		baseColor = guiText.material.GetColor("_Color"); // for resetting from hover
	}
	
	void OnMouseDown(){
		Messenger<string>.Broadcast("menu button click", buttonID); // tell manager we have chosen
	}
	
	void OnMouseEnter(){ // turn color on and show full text for this state
		// material.color sets the same "_Color" property read in Start.
		guiText.material.color = Color.white;
		guiText.text = hoverText;
		isHover = true;
	}
	
	void OnMouseExit(){ // return to current state
		// A selected button keeps the hover look after the mouse leaves; otherwise the values
		// captured in Start return.
		guiText.material.color = isSelected ? Color.white : baseColor;
		guiText.text = isSelected ? hoverText : baseText;
		isHover = false;
	}
	
	
	
	
	void TextOn(string page){
		if (page == id) // show text on certain pages
			iTween.moveTo(gameObject, mm.moveTime, null, onLoc, mm.easeType);
		else TextOff();
	}
	
	void TextOff(){
		iTween.moveTo(gameObject, mm.moveTime, null, startLoc, mm.easeType);
	}
	
	void MessengersOff(){
		Messenger<string>.RemoveListener("menu text", TextOn);	
		Messenger.RemoveListener("menu off", TextOff);
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
}
