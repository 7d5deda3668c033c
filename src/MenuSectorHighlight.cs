/*
 * A color highlight for a sector tile. The default color comes from the material, and the hover
 * and selected colors come from the tagged manager. Clicking the tile broadcasts "menu sector
 * select off" and then "menu sector select". "menu sector active" marks the matching tile selected
 * and clears all others. Hovering a variant label ("sector active hover") also lights the matching
 * tile.
 */
using UnityEngine;

public class MenuSectorHighlight : MonoBehaviour {

    public string sectorID;

    int activeID;

    MenuManager mm;

    Color defaultColor;
    Color hoverColor;
    Color selectedColor;

    bool isHover;
    bool isSelected;

	void Awake () {
        Messenger.AddListener("menu sector select off", SelectOff);
        Messenger<string,int>.AddListener("menu sector active", SectorActiveSelect);
        Messenger<string>.AddListener("sector active hover", SectorActiveHover);
        Messenger.AddListener("messengers off", MessengersOff);
	}

	// Use this for initialization
	void Start () {
        mm = (MenuManager)GameObject.FindGameObjectWithTag("manager").GetComponent("MenuManager");

        defaultColor = gameObject.renderer.material.color;
        hoverColor = mm.hoverCaptainColor;
        selectedColor = mm.selectedCaptainColor;
        // Selects "open space" directly, without a broadcast. The tile with that ID starts
        // highlighted and all others start at their default color, matching variant 1 being
        // preselected in MenuSectorActive.
        SectorActiveSelect("open space", 1);
	}
	
    void OnMouseDown() {
        // The order matters. Select-off first clears every tile, then the selected variant label
        // of this sector re-broadcasts "menu sector active", which marks this tile again.
        Messenger.Broadcast("menu sector select off");
        Messenger<string>.Broadcast("menu sector select", sectorID);
    }

    void OnMouseEnter() {
        isHover = true;
        if (!isSelected) {
            gameObject.renderer.material.SetColor("_Color", hoverColor);
        }
    }
    /// <summary>
    /// A selected tile keeps the hover color after the pointer leaves. Only an unselected tile
    /// returns to defaultColor.
    /// </summary>
    void OnMouseExit() {
        isHover = false;
        if (isSelected) {
            gameObject.renderer.material.SetColor("_Color", hoverColor);
        }
        else {
            gameObject.renderer.material.SetColor("_Color", defaultColor);
        }
    }

    void SectorActiveSelect(string sectorSelected, int activeSelected) {
        if (sectorID == sectorSelected) {
            isSelected = true;
            // A selected tile is painted with hoverColor.
            gameObject.renderer.material.SetColor("_Color", hoverColor);
        }
        else {
            SelectOff();
        }
    }
    /// <summary>
    /// Colors the tile but does not set isSelected. The next SelectOff or tile exit repaints it
    /// according to its selection state.
    /// </summary>
    void SectorActiveHover(string sectorHover) {
        if (sectorHover == sectorID) {
            gameObject.renderer.material.SetColor("_Color", hoverColor);
        }
    }
    void SelectOff() {
        isSelected = false;
        gameObject.renderer.material.SetColor("_Color", defaultColor);
    }
    void MessengersOff() {
        Messenger.RemoveListener("menu sector select off", SelectOff);
        Messenger<string, int>.RemoveListener("menu sector active", SectorActiveSelect);
        Messenger<string>.RemoveListener("sector active hover", SectorActiveHover);
        Messenger.RemoveListener("messengers off", MessengersOff);
    }
}
