/*
 * Puts the short description of the selected captain, taken from these inspector-set strings, on
 * this object's TextMesh when "menu captain select" is broadcast.
 */
using UnityEngine;

public class MenuCaptainInfo : MonoBehaviour
{
	/// <summary>
	/// The "none" ID reads the random fields, and each other ID reads the fields named after it.
	/// </summary>
	public string randomDesc;
	public string randomDetail;
	public string koDesc;
	public string koDetail;
	public string adiraDesc;
	public string adiraDetail;
	public string sorensonDesc;
	public string sorensonDetail;
	public string ramikDesc;
	public string ramikDetail;
	public string xielDesc;
	public string xielDetail;
	public string godwinDesc;
	public string godwinDetail;
	public string fentonDesc;
	public string fentonDetail;
	public string eamDesc;
	public string eamDetail;
	public string idichiDesc;
	public string idichiDetail;
	public string bariusDesc;
	public string bariusDetail;
	public string lonhiemDesc;
	public string lonhiemDetail;
	public string piroDesc;
	public string piroDetail;
	bool isDetail;
	
	TextMesh tm;

	// Use this for initialization
	void Awake () {
		Messenger<string>.AddListener("menu captain select",CaptainSelect);
		Messenger.AddListener("messengers off",MessengersOff);
		// If no TextMesh is found, tm stays null and the first selection message throws when
		// setting its text.
		tm = (TextMesh)gameObject.GetComponent("TextMesh");
	}
	
	/// <summary>
	/// Unsubscribes both listeners once "messengers off" is broadcast; after that, selections no
	/// longer change this text.
	/// </summary>
	void MessengersOff() {
		Messenger<string>.RemoveListener("menu captain select",CaptainSelect);
		Messenger.RemoveListener("messengers off",MessengersOff);
	}
	
	void CaptainSelect(string capID)
	{
		// Unlike the name label, this switch also sets text for "barius", "lonhiem" and "piro". An
		// unknown ID logs an error naming it and leaves the text unchanged.
		switch (capID) {
		    case "none":
		        tm.text =  randomDesc;
		        break;
		    case "ko":
		        tm.text = koDesc;
		        break;
		    case "adira":
		        tm.text = adiraDesc;
		        break;
			case "sorenson":
		        tm.text = sorensonDesc;
		        break;
			case "ramik":
		        tm.text = ramikDesc;
		        break;
			case "xiel":
		        tm.text = xielDesc;
		        break;
			case "godwin":
		        tm.text = godwinDesc;
		        break;
			case "fenton":
		        tm.text = fentonDesc;
		        break;
			case "eam":
		        tm.text = eamDesc;
		        break;
			case "idichi":
		        tm.text = idichiDesc;
		        break;
			case "barius":
				tm.text = bariusDesc;
		        break;
			case "lonhiem":
				tm.text = lonhiemDesc;
		        break;
			case "piro":
				tm.text = piroDesc;
		        break;
		    default:
				Debug.LogError("Problem with capID in CaptainSelect, capID = "+capID+" -MenuCaptainInfo");
		        break;
		}
	}
}
