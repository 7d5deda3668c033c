/*
 * A toggle that broadcasts "stats info" with "on" or "off" on each click. It swaps its label
 * between the on, hover and base texts depending on isOn.
 */
using UnityEngine;

public class GUIStatsCaptInfoButton : MonoBehaviour {
	public string baseText;
	public string hoverText;
	public string clickText;
	public string onText;
	
	/// <summary>
	/// Starts in the on state, which matches clickText being shown in Start.
	/// </summary>
	bool isOn = true;	
	
	void Awake () {
		
	}
	
	void Start () {
		guiText.text = clickText;
	}
	
	void OnMouseEnter() {
		guiText.text = isOn ? onText : hoverText;
	}
	
	void OnMouseExit() {
		guiText.text = isOn ? onText : baseText;
	}
	
	void OnMouseDown () {
		if( !isOn) {
			Messenger<string>.Broadcast ("stats info", "on");
			isOn = true;
			guiText.text = clickText;
		} else {
			Messenger<string>.Broadcast( "stats info", "off");
			isOn = false;
			// The pointer is still over the button after the click, so the hover text is shown
			// rather than the base text.
			guiText.text = hoverText;
		}
	}
}
