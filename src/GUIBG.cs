/*
 * Broadcasts gui mouse enter and exit as the pointer crosses this object.
 */
using UnityEngine;

public class GUIBG : MonoBehaviour
{
	
	void OnMouseEnter ()
	{
		Messenger.Broadcast("gui mouse enter");
	}
	
	void OnMouseExit ()
	{
		Messenger.Broadcast("gui mouse exit");
	}
}
