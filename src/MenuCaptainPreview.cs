/*
 * Swaps this object's renderer material for the picture of the captain named in a "menu captain
 * select" message. Each captain has its own inspector-set material, and "none" uses noCaptain.
 */
using UnityEngine;

public class MenuCaptainPreview : MonoBehaviour {
	
	/// <summary>
	/// Each field must be set in the inspector for its captain's picture to appear.
	/// </summary>
	public Material noCaptain;
	public Material ko;
	public Material adira;
	public Material sorenson;
	public Material ramik;
	public Material xiel;
	public Material godwin;
	public Material fenton;
	public Material eam;
	public Material idichi;
	
	// Use this for initialization
	void Awake () {
		Messenger<string>.AddListener("menu captain select",CaptainSelect);
		Messenger.AddListener("messengers off",MessengersOff);
	}
	
	/// <summary>
	/// Both listeners stay registered until "messengers off" is broadcast, so the preview follows
	/// every selection until then.
	/// </summary>
	void MessengersOff() {
		Messenger<string>.RemoveListener("menu captain select",CaptainSelect);
		Messenger.RemoveListener("messengers off",MessengersOff);
	}
	
	void Start () {
	}
	
	void CaptainSelect(string capID)
	{
		// The IDs "barius", "lonhiem" and "piro" have no material field and leave the current one
		// in place. An unknown ID only logs a warning.
		switch (capID) {
		    case "none":
		        gameObject.renderer.material = noCaptain;
		        break;
		    case "ko":
				gameObject.renderer.material = ko;
		        break;
		    case "adira":
		    	gameObject.renderer.material = adira;
		        break;
			case "sorenson":
		        gameObject.renderer.material = sorenson;
		        break;
			case "ramik":
		        gameObject.renderer.material = ramik;
		        break;
			case "xiel":
		        gameObject.renderer.material = xiel;
		        break;
			case "godwin":
		        gameObject.renderer.material = godwin;
		        break;
			case "fenton":
		        gameObject.renderer.material = fenton;
		        break;
			case "eam":
		        gameObject.renderer.material = eam;
		        break;
			case "idichi":
		        gameObject.renderer.material = idichi;
		        break;
			case "barius":
		        break;
			case "lonhiem":
		        break;
			case "piro":
		        break;
		    default:
				Debug.LogWarning("Wrong captain in CaptainSelect, captain = "+capID+" -MenuCaptainPreview");
		        break;
		}
	}
}
