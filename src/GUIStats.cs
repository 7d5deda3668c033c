/*
 * Shows one stat as text on this object's GUIText, and the object's tag picks which stat (hp, sp,
 * ap, dmg, ship or capt). Every instance subscribes to the same named Messenger events, so each
 * handler first checks the tag and ignores events meant for other labels. Value events write text
 * and switch to onMat, off events blank the text, and clear dims the label by switching to offMat.
 * "messengers off" unsubscribes every handler, itself included.
 */
using UnityEngine;

public class GUIStats : MonoBehaviour {
	public string id;
	public Material onMat;
	public Material offMat;
	
	/// <summary>
	/// Subscribing in Awake means broadcasts sent from other objects' Start methods already reach
	/// this label.
	/// </summary>
	void Awake () {
		Messenger<int,int>.AddListener("gui stats hp", GUIChangeHP );
		Messenger.AddListener ("gui stats hp off", GUIHPOff );
		Messenger<int, int>.AddListener ("gui stats sp", GUIChangeSP );
		Messenger.AddListener("gui stats sp off", GUISPOff );
		Messenger<int, int>.AddListener ("gui stats ap", GUIChangeAP );
		Messenger.AddListener("gui stats ap off", GUIAPOff );
		Messenger<int, int>.AddListener ("gui stats dmg", GUIChangeDMG );
		Messenger.AddListener("gui stats dmg off", GUIDMGOff );
		Messenger<string,string>.AddListener ("gui stats ship", GUIStatsShip );
		Messenger.AddListener("gui stats clear", GUIStatsClear );
		Messenger.AddListener ("gui stats off", GUIStatsOff );
		Messenger<string>.AddListener("stats title custom", StatsTitleCustom);
		Messenger<string>.AddListener("stats class custom", StatsClassCustom);
		Messenger.AddListener("messengers off", MessengersOff);
	}
	/// <summary>
	/// Each removal must repeat the name and type parameters used in Awake, or the handler stays
	/// registered.
	/// </summary>
	void MessengersOff () {
		Messenger<int, int>.RemoveListener("gui stats hp", GUIChangeHP);
		Messenger.RemoveListener("gui stats hp off", GUIHPOff);
		Messenger<int, int>.RemoveListener("gui stats sp", GUIChangeSP);
		Messenger.RemoveListener("gui stats sp off", GUISPOff);
		Messenger<int, int>.RemoveListener("gui stats ap", GUIChangeAP);
		Messenger.RemoveListener("gui stats ap off", GUIAPOff);
		Messenger<int, int>.RemoveListener("gui stats dmg", GUIChangeDMG);
		Messenger.RemoveListener("gui stats dmg off", GUIDMGOff);
		Messenger<string, string>.RemoveListener("gui stats ship", GUIStatsShip);
		Messenger.RemoveListener("gui stats clear", GUIStatsClear);
		Messenger.RemoveListener("gui stats off", GUIStatsOff);
		Messenger<string>.RemoveListener("stats title custom", StatsTitleCustom);
		Messenger<string>.RemoveListener("stats class custom", StatsClassCustom);
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	                  
	/// <summary>
	/// Labels start dimmed with offMat until a value event arrives.
	/// </summary>
	void Start () {
		GUIStatsClear ();
	}
	
	/// <summary>
	/// Only the hp-tagged label reacts. For example, amount 7 and maxAmount 10 display "7/10".
	/// </summary>
	void GUIChangeHP( int amount, int maxAmount ) {
		if ( gameObject.tag == "hp" ) {
			guiText.text = amount.ToString()+"/"+maxAmount.ToString();
			guiText.material = onMat;
		}
	}
	void GUIHPOff() {
		if ( gameObject.tag == "hp" ) {
			// The text becomes a single space, and the material stays as it was.
			guiText.text = " ";
		}
	}
	void GUIChangeSP( int amount, int maxAmount ) {
		if ( gameObject.tag == "sp" ) {
			guiText.text = amount.ToString()+"/"+maxAmount.ToString();
			guiText.material = onMat;
		}
	}
	void GUISPOff() {
		if ( gameObject.tag == "sp" ) {
			guiText.text = " ";
		}
	}
	void GUIChangeAP( int amount, int maxAmount ) {
		if ( gameObject.tag == "ap") {
			guiText.text = amount.ToString()+"/"+maxAmount.ToString();
			guiText.material = onMat;
		}
	}
	void GUIAPOff() {
		if ( gameObject.tag == "ap") {
			guiText.text = " ";
		}
	}
	/// <summary>
	/// Both damage values arrive in one event, and id picks which one this label shows. A dmg label
	/// whose id is neither "dmg1" nor "dmg2" switches to onMat but keeps its old text.
	/// </summary>
	void GUIChangeDMG( int dmg1, int dmg2) {
		if ( gameObject.tag == "dmg") {
			guiText.material = onMat;
			if ( id == "dmg1" ) {
				guiText.text = dmg1.ToString();
			} else if ( id == "dmg2") {
				guiText.text = dmg2.ToString();
			}
		}
	}
	void GUIDMGOff() {
		if ( gameObject.tag == "dmg") {
			guiText.text = " ";
		}
	}
	/// <summary>
	/// shipType must be non-empty, because Substring(0,1) throws on an empty string. Only the first
	/// letter is upper-cased, so "frigate" displays as "Frigate". A capt-tagged label shows
	/// captainID as given.
	/// </summary>
	void GUIStatsShip ( string shipType, string captainID) {
		if (gameObject.tag == "ship") {
			string firstLetter = shipType.Substring(0,1);
			string restOfName = shipType.Substring(1,shipType.Length-1);
			guiText.text = firstLetter.ToUpper()+restOfName;
			guiText.material = onMat;
		} else if (gameObject.tag == "capt") {
			guiText.text = captainID;
			guiText.material = onMat;
		}
	}
	
	/// <summary>
	/// Unlike the per-stat off events, this blanks every label regardless of tag and then dims it.
	/// </summary>
	void GUIStatsOff() {
		guiText.text = " ";
		GUIStatsClear ();
	}
	
	void GUIStatsClear () {
		guiText.material = offMat;
	}
	
	/// <summary>
	/// Only the capt label shows a custom title, and a later "gui stats ship" event replaces it
	/// with the captain ID again.
	/// </summary>
	void StatsTitleCustom ( string newTitle ) {
		if (gameObject.tag == "capt") {
			guiText.text = newTitle;
			guiText.material = onMat;
		}
	}
	
	/// <summary>
	/// The ship label shows the class text as given, without the capitalization that GUIStatsShip
	/// applies.
	/// </summary>
	void StatsClassCustom (string newClass) {
		if (gameObject.tag == "ship") {
			guiText.text = newClass;
			guiText.material = onMat;
		}
	}
}
