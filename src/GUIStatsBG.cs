/*
 * Broadcasts "gui mouse enter" or "gui mouse exit" when the mouse enters or leaves this stats
 * background.
 */
using UnityEngine;

public class GUIStatsBG : MonoBehaviour {
	

	void Awake () {
		
	}
	
	void Start () {
	
	}
	
	void OnMouseEnter() {
		Messenger.Broadcast("gui mouse enter");
	}
	
	void OnMouseExit() {
		Messenger.Broadcast("gui mouse exit");
	}
}
