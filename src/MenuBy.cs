/*
 * Shows byLine on this TextMesh and swaps it with version each time "menu title click" is
 * broadcast, until "messengers off" removes both handlers.
 */
using UnityEngine;

public class MenuBy : MonoBehaviour {
	
	public string byLine;
	public string version;
	TextMesh tm;
	
	void Awake() {
		tm = (TextMesh) GetComponent("TextMesh");
		Messenger.AddListener("menu title click",ChangeText);
		Messenger.AddListener("messengers off",MessengersOff);
	}
	
	void MessengersOff () {
		Messenger.RemoveListener("menu title click",ChangeText);
		Messenger.RemoveListener("messengers off",MessengersOff);
	}
	
	// Use this for initialization
	void Start () {
		tm.text = byLine;
	}
	
	void ChangeText () {
		if (tm.text == byLine)
		{
			tm.text = version;
		}
		else
		{
			tm.text = byLine;
		}
	}
}
