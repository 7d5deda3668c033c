/*
 * Tints its GUITexture with the colour of the player whose turn it is, using colours copied from
 * the GameManager in Start. Each "turn info" message carries a round and a turn, but only the turn
 * is used. Turns 1 to 4 pick a player colour, and 0 or any other value picks the off colour.
 */
using UnityEngine;

public class GUIPlayerTag : MonoBehaviour {
	
	Color playerColor1, playerColor2, playerColor3, playerColor4;
	Color offColor;
	
	void Awake(){
		Messenger<int,int>.AddListener("turn info", ChangeColor);
		Messenger.AddListener("messengers off", MessengersOff);
	}

	void Start(){
		GameManager gm = (GameManager) GameObject.FindGameObjectWithTag("manager").GetComponent("GameManager");
		 playerColor1 = gm.player1Color;
		 playerColor2 = gm.player2Color;
		 playerColor3 = gm.player3Color;
		 playerColor4 = gm.player4Color;
		 offColor = gm.barOffColor;
		 // Shows player 1's colour before the first "turn info" message arrives.
		 ChangeColor(1 , 1); // turn on starting round1 color
	}
	
	void ChangeColor(int round, int turn){
		switch(turn){
		case 1: guiTexture.color = playerColor1; break;
		case 2: guiTexture.color = playerColor2; break;
		case 3: guiTexture.color = playerColor3; break;
		case 4: guiTexture.color = playerColor4; break;
		case 0: guiTexture.color = offColor; break;
		default: guiTexture.color = offColor; break;
		}
	}
	
	void MessengersOff(){
		Messenger<int,int>.RemoveListener("turn info", ChangeColor);
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	
}
