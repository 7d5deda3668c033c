/*
 * A title line for the preview: the sector's display name followed by a space and the variant
 * number. The sectors with two variants show their name alone. "na" shows "Unavailable", and any
 * other name logs an error and leaves the text unchanged. Example: ("ascension", 3) with ascension
 * set to a name gives that name followed by " 3".
 */
using UnityEngine;

public class MenuSectorPreviewText : MonoBehaviour {

    public string openSpace;
    public string kingsForward;
    public string ascension;
    public string lostRooks;
    public string regentKnight;
    public string bishopsGambit;
    public string cornered;
    public string rift;
    public string uprising;

    TextMesh tm;

    string space = " ";

	// Use this for initialization
	void Awake () {
        Messenger<string,int>.AddListener("menu sector active", SetSector);
        Messenger.AddListener("messengers off", MessengersOff);
	}
    void MessengersOff() {
        Messenger<string,int>.RemoveListener("menu sector active", SetSector);
        Messenger.RemoveListener("messengers off", MessengersOff);
    }

    void Start() {
        // tm is set in Start. Nothing here writes text until the first "menu sector active"
        // message, so the TextMesh shows its scene text until then.
        tm = (TextMesh)gameObject.GetComponent("TextMesh");
    }

	void SetSector(string sector, int variant) {
        switch (sector) {
            case "open space":
                tm.text = openSpace + space + variant.ToString();
                break;
            case "kings forward":
                tm.text = kingsForward + space + variant.ToString();
                break;
            case "ascension":
                tm.text = ascension + space + variant.ToString();
                break;
            case "lost rooks":
                tm.text = lostRooks + space + variant.ToString();
                break;
            case "regent knight":
                tm.text = regentKnight + space + variant.ToString();
                break;
            case "bishops gambit":
                tm.text = bishopsGambit + space + variant.ToString();
                break;
            // The variant number is not shown for these three sectors.
            case "cornered":
                tm.text = cornered;
                break;
            case "rift":
                tm.text = rift;
                break;
            case "uprising":
                tm.text = uprising;
                break;
            case "na":
                tm.text = "Unavailable";
                break;
            // The text is left unchanged, so the previous title stays visible.
            default:
                Debug.LogError("No sector named " + sector + " in SetSector. -MenuSectorPreviewText");
                break;
        }
    }
}
