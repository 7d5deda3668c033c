/*
 * Slides one help text block in when its id is broadcast as the current topic and out otherwise.
 * It moves only along x between the manager's textOffXLoc and textXLoc and keeps its own y and z.
 */
using UnityEngine;

public class HelpText : MonoBehaviour {

	public string id;
	private Vector3 startLoc;
	private Vector3 onLoc;

	private HelpManager hm;
	
	// Use this for initialization
	void Awake () {
		Messenger<string>.AddListener("help text", TextOn);
		Messenger.AddListener("help off", TextOff);
		
		Messenger.AddListener("messengers off", MessengersOff);
		
		// Requires an object tagged "manager" that carries a HelpManager; Start reads its
		// positions.
		hm = (HelpManager)GameObject.FindGameObjectWithTag("manager").GetComponent("HelpManager");
	}

	
	void Start () {
		startLoc = new Vector3(hm.textOffXLoc, gameObject.transform.position.y, gameObject.transform.position.z);
		onLoc = new Vector3(hm.textXLoc, gameObject.transform.position.y, gameObject.transform.position.z);
		
		transform.position = startLoc;
	}
	
	void TextOn(string topic){
	
		// Any other topic sends this block back off, so only the matching one stays in.
		if(topic == id){
		iTween.moveTo(gameObject, hm.moveTime, null, onLoc, hm.easeType);
		} else {
		TextOff();
		}
	}
	
	void TextOff(){
	iTween.moveTo(gameObject, hm.moveTime, null, startLoc, hm.easeType);
	}
	
	void MessengersOff(){
	
		Messenger<string>.RemoveListener("help text", TextOn);
		Messenger.RemoveListener("help off", TextOff);
		
		Messenger.RemoveListener("messengers off", MessengersOff);
	
	}
}
