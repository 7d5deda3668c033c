/*
 * A numbered variant label inside a sector. The TextMesh's starting text ("1" to "4") fixes
 * activeID and the alternate string shown while hovered or selected. A click broadcasts "menu
 * sector active" with sectorID and activeID. Every label of that sector hears it, and only the one
 * with the matching number stays selected. When "menu sector select" names this sector, the
 * currently selected label re-broadcasts, so the other listeners return to that variant.
 */
using UnityEngine;

public class MenuSectorActive : MonoBehaviour {

    public string sectorID;

    int activeID;
    string defaultText;
    string altText;

    bool isHover;
    bool isSelected;

    TextMesh tm;

	void Awake () {
        Messenger<string,int>.AddListener("menu sector active", Default);
        Messenger<string>.AddListener("menu sector select", SelectSector);
        Messenger.AddListener("messengers off", MessengersOff);

        tm = (TextMesh)gameObject.GetComponent("TextMesh");
        // Each known case overwrites this. Any other text keeps its original value, leaves
        // activeID at 0 and altText null, and logs an error.
        defaultText = tm.text; //ex: 1 2 3 4 for open space so far
        switch (tm.text) { // change the default and altText vars to display proper value
            case "1":
                activeID = 1;
                defaultText = "1";
                altText = "à";
                break;
            case "2":
                activeID = 2;
                defaultText = "2";
                altText = "á";
                break;
            case "3":
                activeID = 3;
                defaultText = "3";
                altText = "â";
                break;
            case "4":
                activeID = 4;
                defaultText = "4";
                altText = "ã";
                break;
            default:
                Debug.LogError("Set up active variation text for sector select, MenuSectorActive");
                break;
        }

	}
    //select the first one by default
    void Start() {
        // Only variant 1 starts selected, and nothing is broadcast here. The other menu components
        // set their own "open space", 1 default in their Start.
        if (activeID == 1) {
            isSelected = true;
            tm.text = altText;
        }
    }

    void OnMouseEnter() {
        isHover = true;
        tm.text = altText;
        // Lets the sector's highlight tile light up while one of its variants is hovered.
        Messenger<string>.Broadcast("sector active hover", sectorID);
    }
    void OnMouseExit() {
        isHover = false;
        tm.text = isSelected ? altText : defaultText;
    }
    void OnMouseDown() {
        Messenger<string,int>.Broadcast("menu sector active", sectorID, activeID);
    }
    /// <summary>
    /// Only the selected label of the named sector answers, so choosing a sector brings back its
    /// last chosen variant.
    /// </summary>
    void SelectSector(string sectorID) {
        if (sectorID == this.sectorID && isSelected) {
            Messenger<string, int>.Broadcast("menu sector active", sectorID, activeID);
        }
    }
    /// <summary>
    /// Messages for other sectors are ignored, so each sector keeps its own selected variant
    /// independently.
    /// </summary>
    void Default(string sectorID, int activeID) {
        if (sectorID == this.sectorID) {
            if (activeID == this.activeID) {
                tm.text = altText;
                isSelected = true;
            }
            else {
                tm.text = defaultText;
                isSelected = false;
            }
        }
    }

    void MessengersOff() {
        Messenger<string,int>.RemoveListener("menu sector active", Default);
        Messenger<string>.RemoveListener("menu sector select", SelectSector);
        Messenger.RemoveListener("messengers off", MessengersOff);
    }
}
