/*
 * Each instance is one player's marker on the captain grid. While its playerID is the current
 * player, a "menu captain select" message turns it to the on colour and slides it with iTween to
 * that captain's cell; otherwise it takes the off colour. Clicking a marker that is not current
 * broadcasts "select player" with its ID. Timing, easing and colours come from the MenuManager
 * tagged "manager".
 */
using UnityEngine;

public class MenuCaptainPlayer : MonoBehaviour {
	
	public int playerID;
	int currentPlayer = 1;
	/// <summary>
	/// The grid runs down columns: ko, adira and sorenson fill col1 from row1 to row3; ramik, xiel
	/// and godwin fill col2; fenton, eam and idichi fill col3.
	/// </summary>
	float col1 = 30.0f;
	float col2 = 35.5f;
	float col3 = 41.0f;
	float row1 = 4.0f;
	/// <summary>
	/// row2 and zLoc are never given values, so they hold 0: the middle row sits at y=0 and every
	/// move ends at z=0.
	/// </summary>
	float row2;
	float row3 = -4.0f;
	float randomX = 46.34f;
	float randomY = -6.5f;
	float zLoc;
	MenuManager mm;
	iTween.EasingType easeType;
	float moveLength;
	Color onTextColor;
	Color offTextColor;
	
	void Awake() {
		Messenger<string>.AddListener("menu captain select",CaptainPlayerSelect);
		Messenger<int>.AddListener("menu current player",CurrentPlayer);
		Messenger.AddListener("messengers off",MessengersOff);
	}
	
	void MessengersOff() {
		Messenger<string>.RemoveListener("menu captain select",CaptainPlayerSelect);
		Messenger<int>.RemoveListener("menu current player",CurrentPlayer);
		Messenger.RemoveListener("messengers off",MessengersOff);
	}
	
	// Use this for initialization
	void Start () {
		mm = (MenuManager)GameObject.FindGameObjectWithTag("manager").GetComponent("MenuManager");
		easeType = mm.easeType;
		moveLength = mm.length;
		onTextColor = mm.onTextColor;
		offTextColor = mm.offTextColor;
		if(playerID == 1)
		{
			renderer.material.SetColor("_Color",onTextColor);
		}
	}
	
	void OnMouseDown()
	{
		if(playerID !=currentPlayer)
		{
			Messenger<int>.Broadcast("select player",playerID);
		}
	}
	
	void OnMouseEnter()
	{
			if(playerID == currentPlayer){
				renderer.material.SetColor("_Color",onTextColor);
			}else{
		renderer.material.SetColor("_Color",Color.white);
			}
	}
	
	void OnMouseExit()
	{
		if(playerID == currentPlayer){
				renderer.material.SetColor("_Color",onTextColor);
			}else{
		renderer.material.SetColor("_Color",offTextColor);
			}

	}
	
	void CurrentPlayer(int activePlayer)
	{
		currentPlayer = activePlayer;
		// Re-reads the manager's colours, so they are set even when this message arrives before
		// Start has run.
		mm = (MenuManager)GameObject.FindGameObjectWithTag("manager").GetComponent("MenuManager");
		onTextColor = mm.onTextColor;
		offTextColor = mm.offTextColor;
		// The active marker is not recoloured here; it gets the on colour at the next captain
		// selection or mouse event.
		if(playerID == activePlayer)
		{
		} else {
			gameObject.renderer.material.SetColor("_Color",offTextColor);
		}

	}
	
	void CaptainPlayerSelect(string captainID) {
		if(playerID == currentPlayer){
			gameObject.renderer.material.SetColor("_Color",onTextColor);
			// Any ID not listed, such as "barius", keeps the marker in place, though it still
			// takes the on colour.
			switch (captainID) {
			    case "ko":
					iTween.moveTo(gameObject, moveLength, null, new Vector3(col1, row1,zLoc), easeType);
				    break;
				case "adira":
					iTween.moveTo(gameObject, moveLength, null, new Vector3(col1, row2,zLoc), easeType);
				    break;
				case "sorenson":
					iTween.moveTo(gameObject, moveLength, null, new Vector3(col1, row3,zLoc), easeType);
				    break;
				case "ramik":
					iTween.moveTo(gameObject, moveLength, null, new Vector3(col2, row1,zLoc), easeType);
				    break;
				case "xiel":
					iTween.moveTo(gameObject, moveLength, null, new Vector3(col2, row2,zLoc), easeType);
				    break;
				case "godwin":
					iTween.moveTo(gameObject, moveLength, null, new Vector3(col2, row3,zLoc), easeType);
				    break;
				case "fenton":
					iTween.moveTo(gameObject, moveLength, null, new Vector3(col3, row1,zLoc), easeType);
				    break;
				case "eam":
					iTween.moveTo(gameObject, moveLength, null, new Vector3(col3, row2,zLoc), easeType);
				    break;
				case "idichi":
					iTween.moveTo(gameObject, moveLength, null, new Vector3(col3, row3,zLoc), easeType);
				    break;
				case "none":
					iTween.moveTo(gameObject, moveLength, null, new Vector3(randomX, randomY,zLoc), easeType);
				    break;
			}
		} else {
			gameObject.renderer.material.SetColor("_Color",offTextColor);
		}
	}
}
