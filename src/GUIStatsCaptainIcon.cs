/*
 * Sets this GUITexture to an icon chosen by name. The name comes either from the captain ID in
 * "gui stats ship", where the piece type is ignored, or from a "stats icon" event, and both paths
 * go through SetIcon. Unknown names log a warning and fall back to noCaptainIcon. "messengers off"
 * removes all three listeners.
 */
using UnityEngine;

public class GUIStatsCaptainIcon : MonoBehaviour {
	public Texture2D noCaptainIcon;
	
	public Texture2D asteroids;
	public Texture2D planetoids;
	public Texture2D resourceIcon;
	
	public Texture2D koIcon;
	public Texture2D adiraIcon;
	public Texture2D sorensonIcon;
	public Texture2D ramikIcon;
	public Texture2D xielIcon;
	public Texture2D godwinIcon;
	public Texture2D fentonIcon;
	public Texture2D eamIcon;
	public Texture2D idichiIcon;
	public Texture2D bariusIcon;
	public Texture2D lonhiemcon;
	public Texture2D piroIcon;
	
	void Awake () {
		Messenger<string,string>.AddListener ("gui stats ship", ShipStats );
		Messenger<string>.AddListener ("stats icon", GUIStatsIcon );
		Messenger.AddListener("messengers off", MessengersOff);
	}
	
	void MessengersOff () {
		Messenger<string, string>.RemoveListener ("gui stats ship", ShipStats);
		Messenger<string>.RemoveListener("stats icon", GUIStatsIcon);
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	
	void ShipStats ( string pieceType, string captainID ) {
		SetIcon ( captainID );
	}
	
	void GUIStatsIcon ( string iconName ) {
		SetIcon ( iconName );
	}
	
	/// <summary>
	/// Every branch, including "asteroids", assigns noCaptainIcon.
	/// </summary>
	void SetNPCIcon ( string pieceType ) {
		switch ( pieceType ) {
		case "asteroids":
			guiTexture.texture = noCaptainIcon;
			break;
		default:
			guiTexture.texture = noCaptainIcon;
			break;
		}
	}
	
	/// <summary>
	/// Matching is exact and case-sensitive. "Asteroid" and "Asteroids" both give the asteroids
	/// texture, while "asteroids" falls to the default branch. "Player" and a single space give
	/// noCaptainIcon without a warning.
	/// </summary>
	void SetIcon ( string iconName ) {
		switch ( iconName ) {
		case "Player":
			guiTexture.texture = noCaptainIcon;
			break;
		case "Asteroid":
			guiTexture.texture = asteroids;
			break;
		case "Asteroids":
			guiTexture.texture = asteroids;
			break;
		case "Planetoid":
			guiTexture.texture = planetoids;
			break;
		case "Ko":
			guiTexture.texture = koIcon;
			break;
		case "Adira":
			guiTexture.texture = adiraIcon;
			break;
		case "Sorenson":
			guiTexture.texture = sorensonIcon;
			break;
		case "Ramik":
			guiTexture.texture = ramikIcon;
			break;
		case "Xiel":
			guiTexture.texture = xielIcon;
			break;
		case "Godwin":
			guiTexture.texture = godwinIcon;
			break;
		case "Fenton":
			guiTexture.texture = fentonIcon;
			break;
		case "Eam":
			guiTexture.texture = eamIcon;
			break;
		case "Idichi":
			guiTexture.texture = idichiIcon;
			break;
		case "Barius":
			guiTexture.texture = bariusIcon;
			break;
		case "Lonhiem":
			guiTexture.texture = lonhiemcon;
			break;
		case "Piro":
			guiTexture.texture = piroIcon;
			break;
		case "Resource":
			guiTexture.texture = resourceIcon;
			break;
		// A single-space name counts as no captain, so it logs nothing.
		case " ":
			guiTexture.texture = noCaptainIcon;
			break;
		default:
			// Any other name, including an empty string, logs a warning and still shows the
			// no-captain icon.
			Debug.LogWarning ("Bad captain given, using no captain icon. captainID = " + iconName + ". -GUIStatsCaptainIcon");
			guiTexture.texture = noCaptainIcon;
			break;
		}
	}
	
}
