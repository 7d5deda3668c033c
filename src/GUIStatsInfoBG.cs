/*
 * Shows or hides the stats info panel's background texture on the same "stats info" on/off events
 * as its text, and enables it when the level starts.
 */
using UnityEngine;

public class GUIStatsInfoBG : MonoBehaviour
{
	void Awake()
	{
		Messenger<string>.AddListener("stats info", StatsInfo);
		
		Messenger.AddListener("messengers off", MessengersOff);
	}
	
	void MessengersOff()
	{
		Messenger<string>.RemoveListener("stats info", StatsInfo);
		
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	
	void Start()
	{ 
		// turn on to start level
		guiTexture.enabled = true;
	}
	
	void StatsInfo(string setState)
	{
		switch(setState)
		{
			case "on":
				guiTexture.enabled = true;
				break;
			case "off":
				guiTexture.enabled = false;
				break;
		}
	}
}
