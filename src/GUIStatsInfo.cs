/*
 * Shows a description of the inspected ship's captain, or any custom string, and dims or hides it
 * on request, all driven by Messenger events. Start copies the captain descriptions from the
 * MenuTransfer object, but only outside draft mode. Each "gui stats ship" event then picks one of
 * those strings by captain ID. New text is always drawn with onMat; "gui stats clear" swaps to
 * offMat without changing the text, while "stats info" toggles visibility.
 */
using UnityEngine;

public class GUIStatsInfo : MonoBehaviour
{
	public Material onMat;
	public Material offMat;
	
	/// <summary>
	/// Used for asteroids, planetoids, the player and unknown IDs; it is a single space rather than
	/// empty text.
	/// </summary>
	string noDesc = " ";
	
	// captain information
	string koDesc;
	string adiraDesc;
	string sorensonDesc;
	string ramikDesc;
	string xielDesc;
	string godwinDesc;
	string fentonDesc;
	string eamDesc;
	string idichiDesc;
	string bariusDesc;
	string lonhiemDesc;
	string piroDesc;
	
	void Awake()
	{
		// Every listener added here is removed again in MessengersOff, which also removes itself,
		// so the two lists must stay in step when an event is added.
		Messenger<string>.AddListener("stats info", StatsInfo);
		Messenger<string, string>.AddListener("gui stats ship", GUIStatsShip);
		
		Messenger<string>.AddListener("stats info custom", InfoCustom);
		Messenger.AddListener("gui stats clear", GUIStatsClear);
		
		Messenger.AddListener("messengers off", MessengersOff);
	}
	
	void MessengersOff()
	{
		Messenger<string>.RemoveListener("stats info", StatsInfo);
		Messenger<string, string>.RemoveListener("gui stats ship", GUIStatsShip);
		
		Messenger<string>.RemoveListener("stats info custom", InfoCustom);		
		Messenger.RemoveListener("gui stats clear", GUIStatsClear);
		
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	
	void Start()
	{ 
		GameManager gm = (GameManager)GameObject.FindGameObjectWithTag("manager").GetComponent("GameManager");
		
		// In draft mode the descriptions are not copied, so the captain fields keep their default
		// null value.
		if(!gm.draftMode)
		{
			MenuTransfer transfer = (MenuTransfer)GameObject.FindGameObjectWithTag("transfer").GetComponent("MenuTransfer");
			
			// set up captain info descriptions
			koDesc = transfer.koDesc;
			adiraDesc = transfer.adiraDesc;
			sorensonDesc = transfer.sorensonDesc;
			ramikDesc = transfer.ramikDesc;
			xielDesc = transfer.xielDesc;
			godwinDesc = transfer.godwinDesc;
			fentonDesc = transfer.fentonDesc;
			eamDesc = transfer.eamDesc;
			idichiDesc = transfer.idichiDesc;
			bariusDesc = transfer.bariusDesc;
			lonhiemDesc = transfer.lonhiemDesc;
			piroDesc = transfer.piroDesc;
		}
		
		// turn on to start level
		guiText.enabled = true;
	}
	
	/// <summary>
	/// Any value other than "on" or "off" leaves visibility unchanged.
	/// </summary>
	void StatsInfo(string setState)
	{
		switch(setState)
		{
			case "on":
				guiText.enabled = true;
				break;
			case "off":
				guiText.enabled = false;
				break;
		}
	}
	
	/// <summary>
	/// shipType is ignored here; only captainID selects the text. For example, "Xiel" shows
	/// xielDesc, while an unrecognised ID shows noDesc and logs a warning.
	/// </summary>
	void GUIStatsShip(string shipType, string captainID)
	{
		guiText.material = onMat;
		
		switch(captainID)
		{
			case "Ko":
				guiText.text = koDesc;
				break;
			case "Adira":
				guiText.text = adiraDesc;
				break;	
			case "Sorenson":
				guiText.text = sorensonDesc;
				break;	
			case "Ramik":
				guiText.text = ramikDesc;
				break;	
			case "Xiel":
				guiText.text = xielDesc;
				break;				
			case "Godwin":
				guiText.text = godwinDesc;
				break;	
			case "Fenton":
				guiText.text = fentonDesc;
				break;	
			case "Eam":
				guiText.text = eamDesc;
				break;	
			case "Idichi":
				guiText.text = idichiDesc;
				break;	
			case "Barius":
				guiText.text = bariusDesc;
				break;	
			case "Lonhiem":
				guiText.text = lonhiemDesc;
				break;	
			case "Piro":
				guiText.text = piroDesc;
				break;	
			case "Asteroid":
				guiText.text = noDesc;
				break;		
			case "Asteroids":
				guiText.text = noDesc;
				break;
			case "Planetoid":
				guiText.text = noDesc;
				break;
			case "Player":
				guiText.text = noDesc;
				break;
			default:
				guiText.text = noDesc;
				Debug.LogWarning("Wrong captain ID for stats info - GUIStatsInfo");
				break;			
		}
	}
	
	void InfoCustom(string info)
	{
		guiText.material = onMat;
		guiText.text = info;
	}

	/// <summary>
	/// Only the material changes, so the last text stays visible in the off style until new text
	/// arrives.
	/// </summary>
	void GUIStatsClear()
	{
		guiText.material = offMat;
	}
}
