/*
 * Displays the latest "sector name" message as its GUIText text. It also subscribes to "sector
 * status", and it removes both handlers and its own when "messengers off" is broadcast.
 */
using UnityEngine;

public class GUISectorName : MonoBehaviour {

	void Awake(){
		Messenger<string>.AddListener("sector name", UpdateSectorText);
		Messenger<string>.AddListener("sector status", UpdateStatusText);
		Messenger.AddListener("messengers off", MessengersOff);
	}

	void Start(){
	}
	
	void Update(){
		
	}

	void UpdateSectorText(string sectorName){
		guiText.text = sectorName;
	}

	void UpdateStatusText(string sectorName){
	}




	void MessengersOff(){
		Messenger<string>.RemoveListener("sector name", UpdateSectorText);
		Messenger<string>.RemoveListener("sector status", UpdateStatusText);
		Messenger.RemoveListener("messengers off", MessengersOff);
	}


}
