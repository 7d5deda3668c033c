/*
 * A clickable help topic label that slides in and out with the help screen, broadcasts its id when
 * clicked, and swaps text and colour for hover and selection. Hover and selected states are
 * tracked separately so each change can restore the right look.
 */
using UnityEngine;

public class HelpTopic : MonoBehaviour {

	public string id;
	private Vector3 startLoc;
	private Vector3 onLoc;

	private HelpManager hm;

	private bool isSelected;
	private bool isHover;
	private string baseText;
	public string hoverText;
	public string clickText;

	private Color baseColor;
	
	// Use this for initialization
	void Awake () {
		Messenger.AddListener("help topic on", TopicOn);
		Messenger<string>.AddListener("help topic", TopicSelect);
		Messenger.AddListener("help off", TopicOff);
		
		
		Messenger.AddListener("messengers off", MessengersOff);
		
		hm = (HelpManager)GameObject.FindGameObjectWithTag("manager").GetComponent("HelpManager");
	}
	
	void Start () {
		startLoc = new Vector3(hm.topicOffXLoc, gameObject.transform.position.y, gameObject.transform.position.z);
		onLoc = new Vector3(hm.topicXLoc, gameObject.transform.position.y, gameObject.transform.position.z);
		
		// The text and colour set in the scene are kept as the unselected, unhovered look.
		baseText = guiText.text;
		baseColor = guiText.material.color;
	}

	void OnMouseDown() {
	Messenger<string>.Broadcast("help topic click", id);
	}
	
	void OnMouseEnter() {
	guiText.material.color = Color.white;
	guiText.text = hoverText;
	
	isHover = true;
	}
	void OnMouseExit() {
	// Leaving a selected label keeps it white with hoverText; only an unselected one goes back to
	// its base look.
	guiText.material.color = (isSelected) ? Color.white: baseColor;
	guiText.text = (isSelected) ? hoverText : baseText;
	isHover = false;
	}
	void TopicSelect(string selection){
	if(id == selection){
		isSelected = true;
		guiText.text = hoverText;
		guiText.material.color = Color.white;
	} else {
		isSelected = false;
		// A label that loses selection while under the mouse keeps hoverText but takes baseColor.
		guiText.text = (isHover) ? hoverText : baseText;
		guiText.material.color = baseColor;
	}
	}
	void TopicOn(){
	// The target uses the current y and z, not the onLoc stored in Start.
	iTween.moveTo(gameObject, hm.moveTime, null, new Vector3(hm.topicXLoc, gameObject.transform.position.y, gameObject.transform.position.z), hm.easeType);
	}
	void TopicOff(){
	iTween.moveTo(gameObject, hm.moveTime, null, new Vector3(hm.topicOffXLoc, gameObject.transform.position.y, gameObject.transform.position.z), hm.easeType);
	}
	
	void MessengersOff(){
	
		Messenger.RemoveListener("help topic on", TopicOn);
		Messenger<string>.RemoveListener("help topic", TopicSelect);
		Messenger.RemoveListener("help off", TopicOff);
		
		Messenger.RemoveListener("messengers off", MessengersOff);
	
	}
}
