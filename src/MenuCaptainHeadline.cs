/*
 * Prefixes baseText with "Player 1 " or "Player 2 " on this TextMesh whenever "menu current
 * player" is broadcast.
 */
using UnityEngine;

public class MenuCaptainHeadline : MonoBehaviour
{

	TextMesh tm;
	public string baseText;
	
	void Awake() {
		Messenger<int>.AddListener("menu current player",CurrentPlayerText);
		Messenger.AddListener("messengers off",MessengersOff);
		tm = (TextMesh) gameObject.GetComponent("TextMesh");
	}
	
	void MessengersOff () {
		Messenger<int>.RemoveListener("menu current player",CurrentPlayerText);
		Messenger.RemoveListener("messengers off",MessengersOff);
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	void CurrentPlayerText (int currentPlayer) {
		// Skips the update when no TextMesh was found. Player numbers other than 1 or 2 leave the
		// text as it was.
		if(tm){
		switch (currentPlayer) {
		    case 1:
		        tm.text = "Player 1 "+baseText;
		        break;
		    case 2:
		        tm.text = "Player 2 "+baseText;
		        break;
		}
		}
	}
	
	void RefTM () {
		
	}
}
