/*
 * Slides a menu label between an off-screen x and an on-screen x, both read from the
 * GUIMenuManager, while keeping its own y and z. Each "menu text" message names a page. The label
 * slides in when that name equals id and slides out for any other page, as it also does on "menu
 * off". A "messengers off" message removes all three handlers.
 */
using UnityEngine;

public class GUIMenuText : MonoBehaviour {

	public string id;
	
	Vector3 startLoc;
	Vector3 onLoc;
	
	GUIMenuManager mm;
	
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
