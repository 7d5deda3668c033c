using UnityEngine;

/// <summary>
/// Empty placeholder; its mouse handlers do nothing.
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
		
	}
}
