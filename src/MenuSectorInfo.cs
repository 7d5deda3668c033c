/*
 * Shows the description for the chosen sector variant, held as inspector strings per sector name
 * and variant number. A "menu sector active" message picks the string with a two-level switch,
 * first on sector name and then on variant number. Start shows openSpace1 first.
 */
using UnityEngine;

public class MenuSectorInfo : MonoBehaviour {

    /// <summary>
    /// One string per variant, numbered 1 to 4 like the activeID sent in "menu sector active". The
    /// first six sectors each have four.
    /// </summary>
    public string openSpace1;
    public string openSpace2;
    public string openSpace3;
    public string openSpace4;

    public string kingsForward1;
    public string kingsForward2;
    public string kingsForward3;
    public string kingsForward4;

    public string ascension1;
    public string ascension2;
    public string ascension3;
    public string ascension4;

    public string lostRooks1;
    public string lostRooks2;
    public string lostRooks3;
    public string lostRooks4;

    public string regentKnight1;
    public string regentKnight2;
    public string regentKnight3;
    public string regentKnight4;

    public string bishopsGambit1;
    public string bishopsGambit2;
    public string bishopsGambit3;
    public string bishopsGambit4;

    /// <summary>
    /// The last three sectors have only variants 1 and 2.
    /// </summary>
    public string cornered1;
    public string cornered2;

    public string rift1;
    public string rift2;

    public string uprising1;
    public string uprising2;

    bool isDescriptionText;
    bool isHover;

    TextMesh tm;

	// Use this for initialization
	void Awake () {
        // Subscribed in Awake, so any "menu sector active" broadcast after load updates the text.
        Messenger<string, int>.AddListener("menu sector active", SectorActive);
        Messenger.AddListener("messengers off", MessengersOff);
	}
    void MessengersOff() {
        Messenger<string,int>.RemoveListener("menu sector active", SectorActive);
        Messenger.RemoveListener("messengers off", MessengersOff);
    }
    void Start() {
        tm = (TextMesh)gameObject.GetComponent("TextMesh");
        // Start writes only when a TextMesh is found.
        if (tm) {
            // The other components set their "open space", variant 1 default without broadcasting,
            // so this text sets the matching default itself.
            tm.text = openSpace1;
        }
    }
	
	/// <summary>
	/// Example: ("lost rooks", 3) shows lostRooks3. Sector names must match the exact,
	/// case-sensitive sectorID strings used by the variant labels and tiles.
	/// </summary>
	void SectorActive(string sectorID, int activeID) {
        switch (sectorID) {
            case "open space":
                // The inner switches have no default, so a variant number outside the listed cases
                // leaves the previous description on screen.
                switch (activeID) {
                    case 1:
                        tm.text = openSpace1;
                        break;
                    case 2:
                        tm.text = openSpace2;
                        break;
                    case 3:
                        tm.text = openSpace3;
                        break;
                    case 4:
                        tm.text = openSpace4;
                        break;
                }
                break;
            case "kings forward":
                switch (activeID) {
                    case 1:
                        tm.text = kingsForward1;
                        break;
                    case 2:
                        tm.text = kingsForward2;
                        break;
                    case 3:
                        tm.text = kingsForward3;
                        break;
                    case 4:
                        tm.text = kingsForward4;
                        break;
                }
                break;
            case "ascension":
                switch (activeID) {
                    case 1:
                        tm.text = ascension1;
                        break;
                    case 2:
                        tm.text = ascension2;
                        break;
                    case 3:
                        tm.text = ascension3;
                        break;
                    case 4:
                        tm.text = ascension4;
                        break;
                }
                break;
            case "lost rooks":
                switch (activeID) {
                    case 1:
                        tm.text = lostRooks1;
                        break;
                    case 2:
                        tm.text = lostRooks2;
                        break;
                    case 3:
                         tm.text = lostRooks3;
                        break;
                    case 4:
                        tm.text = lostRooks4;
                        break;
                }
                break;
            case "regent knight":
                switch (activeID) {
                    case 1:
                        tm.text = regentKnight1;
                        break;
                    case 2:
                        tm.text = regentKnight2;
                        break;
                    case 3:
                        tm.text = regentKnight3;
                        break;
                    case 4:
                        tm.text = regentKnight4;
                        break;
                }
                break;
            case "bishops gambit":
                switch (activeID) {
                    case 1:
                        tm.text = bishopsGambit1;
                        break;
                    case 2:
                        tm.text = bishopsGambit2;
                        break;
                    case 3:
                        tm.text = bishopsGambit3;
                        break;
                    case 4:
                        tm.text = bishopsGambit4;
                        break;
                }
                break;
            // Only 1 and 2 are handled here. For example, ("cornered", 3) changes nothing.
            case "cornered":
                switch (activeID) {
                    case 1:
                        tm.text = cornered1;
                        break;
                    case 2:
                        tm.text = cornered2;
                        break;
                }
                break;
            case "rift":
                switch (activeID) {
                    case 1:
                        tm.text = rift1;
                        break;
                    case 2:
                        tm.text = rift2;
                        break;
                }
                break;
            case "uprising":
                switch (activeID) {
                    case 1:
                        tm.text = uprising1;
                        break;
                    case 2:
                        tm.text = uprising2;
                        break;
                }
                break;
            // An unknown sector name replaces the text with a fixed notice. An unknown variant of
            // a known sector leaves the text unchanged.
            default:
                tm.text = "No description set";
                break;
        }
    }
}
