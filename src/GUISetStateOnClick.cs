using UnityEngine;

public class GUISetStateOnClick : MonoBehaviour {

	public string SetState; // attack | move | rotate | none
	
	void OnMouseDown(){
		// Sends the inspector string unchecked; an empty or misspelt value goes out as is.
		Messenger<string>.Broadcast("set state", SetState);
	}

}
