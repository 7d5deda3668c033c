/*
 * Shows the display name of the captain chosen by a "menu captain select" message on this object's
 * TextMesh.
 */
using UnityEngine;

public class MenuCaptain : MonoBehaviour {
	TextMesh tm;

	// Use this for initialization
	void Awake () {
		Messenger<string>.AddListener("menu captain select",CaptainSelect);
		Messenger.AddListener("messengers off",MessengersOff);
		tm = (TextMesh)gameObject.GetComponent("TextMesh");
	}
	
	/// <summary>
	/// Removes both subscriptions, including this handler itself, when "messengers off" is
	/// broadcast.
	/// </summary>
	void MessengersOff() {
		Messenger<string>.RemoveListener("menu captain select",CaptainSelect);
		Messenger.RemoveListener("messengers off",MessengersOff);
	}
	void Start () {
	}
	
	void CaptainSelect(string capID)
	{
		// Known IDs map to a capitalised name, and "none" shows Random. The IDs "barius",
		// "lonhiem" and "piro" are accepted but leave the text unchanged. Any other ID is logged
		// as an error.
		switch (capID) {
		    case "none":
		        tm.text = "Random";
		        break;
		    case "ko":
		        tm.text = "Ko";
		        break;
		    case "adira":
		        tm.text = "Adira";
		        break;
			case "sorenson":
		        tm.text = "Sorenson";
		        break;
			case "ramik":
		        tm.text = "Ramik";
		        break;
			case "xiel":
		        tm.text = "Xiel";
		        break;
			case "godwin":
		        tm.text = "Godwin";
		        break;
			case "fenton":
		        tm.text = "Fenton";
		        break;
			case "eam":
		        tm.text = "Eam";
		        break;
			case "idichi":
		        tm.text = "Idichi";
		        break;
			case "barius":
		        break;
			case "lonhiem":
		        break;
			case "piro":
		        break;
		    default:
				Debug.LogError("Problem with capID in CaptainSelect, capID = "+capID+" -MenuCaptain");
		        break;
		}
	}
}
