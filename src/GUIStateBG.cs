using UnityEngine;

public class GUIStateBG : MonoBehaviour {

	void Awake(){
	}

	void Start(){
	}
	
	/// <summary>
	/// These events carry no payload; listeners learn only that the pointer crossed this panel.
	/// </summary>
	void OnMouseEnter(){ // don't allow black hole mouse enter
		Messenger.Broadcast("gui mouse enter");
	}
	
	void OnMouseExit(){ // don't allow black hole mouse exit
		Messenger.Broadcast("gui mouse exit");
	}
}
