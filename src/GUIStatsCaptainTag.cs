/*
 * Tints this GUITexture with the owning player's color. Start copies the four player colors from
 * the GameManager on the object tagged "manager". "gui stats player" and "stats info tag" both go
 * through SetPlayerColor, and clear keeps the RGB but lowers alpha to alphaOff.
 */
using UnityEngine;

public class GUIStatsCaptainTag : MonoBehaviour {
	/// <summary>
	/// Alpha used to dim the tag, for example on clear.
	/// </summary>
	float alphaOff = 0.2f;
	Color p1Color;
	Color p2Color;
	Color p3Color;
	Color p4Color;
	
	void Awake () {
		Messenger<string>.AddListener("gui stats player", SetPlayerColor);
		Messenger<string>.AddListener("stats info tag", SetPlayerColor);
		Messenger.AddListener("gui stats clear", GUIStatsClear);
		Messenger.AddListener("messengers off", MessengersOff);
	}
	
	void Start () {
		// This needs an object tagged "manager" that carries a GameManager. The colors are structs
		// copied once here, so later changes on the manager are not seen.
		GameManager manager = (GameManager)GameObject.FindGameObjectWithTag("manager").GetComponent("GameManager");
		p1Color = manager.player1Color;
		p2Color = manager.player2Color;
		p3Color = manager.player3Color;
		p4Color = manager.player4Color;
	}
	
	void MessengersOff () {
		Messenger<string>.RemoveListener("gui stats player", SetPlayerColor);
		Messenger<string>.RemoveListener("stats info tag", SetPlayerColor);
		Messenger.RemoveListener("gui stats clear", GUIStatsClear);
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	
	/// <summary>
	/// Player cases set the manager color with its own alpha, which undoes an earlier dim. "grid"
	/// and "resource" get fixed colors and are dimmed at once. Unknown names log an error and leave
	/// the color unchanged.
	/// </summary>
	void SetPlayerColor ( string player ) {
		switch( player ) {
		case "player1":
			guiTexture.color = p1Color;
			break;
		case "player2":
			guiTexture.color = p2Color;
			break;
		case "player3":
			guiTexture.color = p3Color;
			break;
		case "player4":
			guiTexture.color = p4Color;
			break;
		case "grid":
			guiTexture.color = Color.gray;
			GUIStatsClear();
			break;
		case "resource":
			guiTexture.color = Color.white;
			GUIStatsClear();
			break;
		default:
			Debug.LogError("No player type: "+player+" -GUIStatsCaptainTag");
			break;
		}
	}
	
	void GUIStatsClear () {
		// For example, gray (0.5, 0.5, 0.5, 1) becomes (0.5, 0.5, 0.5, 0.2).
		guiTexture.color = new Color(guiTexture.color.r,guiTexture.color.g,guiTexture.color.b,alphaOff);
	}
}
