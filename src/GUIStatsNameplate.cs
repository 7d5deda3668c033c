/*
 * Makes the HP, SP and AP nameplate textures interactive. Hovering broadcasts which stat ("life",
 * "shield" or "energy") to highlight, and clicking asks for that stat's overlay. Ship selection
 * events hide or restore the shield and energy plates. Start derives the plate's role from its
 * GameObject name and saves the texture's starting color, which StatsShip later restores.
 */
using UnityEngine;

public class GUIStatsNameplate : MonoBehaviour
{
	/// <summary>
	/// Set only in Start from the object name; it stays null if the name matches none of the three
	/// cases, and the mouse handlers then log an error.
	/// </summary>
	private string idString;
	private Color defaultColor;
	GUITexture gt;
	
	void Awake()
	{
		Messenger<string, string>.AddListener("gui stats ship", StatsShip);
		Messenger.AddListener("messengers off", MessengersOff);
	}
	
	void MessengersOff()
	{
		Messenger<string, string>.RemoveListener("gui stats ship", StatsShip);
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	
	void Start()
	{
		gt = guiTexture;
		// setup for mouse over/down overlay events
		switch(gameObject.name)
		{
			// The expected names begin with a space, so the scene objects must match that exactly.
			case " GUI Stats HP Nameplate":
				idString = "hp";
				break;
			case " GUI Stats SP Nameplate":
				idString = "sp";
				break;
			case " GUI Stats AP Nameplate":
				idString = "ap";
				break;
			default:
				Debug.LogError("Name problem in Start. Fix the names. Name = " + gameObject.name + " -GUIStatsNameplate");
				break;
		}
		
		// setup so SP or AP (shield or energy) can be turned invisible
		defaultColor = gt.color;
	}
	
	void OnMouseEnter()
	{
		// highlight stats text
		Messenger.Broadcast("gui mouse enter");
		switch(idString)
		{
			case "hp":
				Messenger<string>.Broadcast("nameplate enter", "life");
				break;
			case "sp":
				Messenger<string>.Broadcast("nameplate enter", "shield");
				break;
			case "ap":
				Messenger<string>.Broadcast("nameplate enter", "energy");
				break;
			default:
				Debug.LogError("Name problem in GUIStatsNameplate. Fix the names. Name = " + gameObject.name + " -GUIStatsNameplate");
				break;
		}		
	}
	
	void OnMouseExit()
	{
		Messenger.Broadcast("gui mouse exit");
		Messenger.Broadcast("nameplate exit");
	}

	void OnMouseDown()
	{
		switch(idString)
		{
			case "hp":
				Messenger<string>.Broadcast("set overlay", "life");
				break;
			case "sp":
				Messenger<string>.Broadcast("set overlay", "shield");
				break;
			case "ap":
				Messenger<string>.Broadcast("set overlay", "energy");
				break;
			default:
				Debug.LogError("Name problem in OnMouseDown. Arg = " + gameObject.name);
				break;
		}
	}
	
	void StatsShip(string shipType, string captain)
	{
		// a selection; bring back nameplate (for SP and AP - shield and energy)
		if(captain != " ")
		{
			gt.color = defaultColor;
		}
		else // no selection; remove SP and AP nameplate
		{
			switch(shipType)
			{
				case "asteroid":
					// Only the SP and AP plates go transparent; the HP plate keeps its current
					// color.
					if(idString == "sp" || idString == "ap")
					{
						gt.color = Color.clear;
					}
					break;
				default:
					if(idString == "sp" || idString == "ap")
					{
						gt.color = Color.clear;
					}
					break;
			}
		}
	}
}
