using UnityEngine;

/// <summary>
/// The title: a click broadcasts "menu title click", which MenuBy flips its line on.
/// </summary>
[AddComponentMenu("Scripts/Menus/Title")]
public class MenuTitle : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseEnter() {
		
	}
	
	void OnMouseExit() {
	
	}
	
	void OnMouseDown() {
		Messenger.Broadcast("menu title click");
	}
}
