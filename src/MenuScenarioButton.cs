/*
 * A menu text button that shows one of two label sets, normal or alternate, depending on which
 * screen is up, and changes its label on hover, press and release. Awake decides once whether the
 * object draws with a GUIText or a TextMesh, and every later text write branches on that choice.
 * Start reads the colors from the object tagged "manager". A "menu sector screen" message switches
 * the label set, and a click broadcasts "menu text button" with buttonID and "click". A
 * "messengers off" broadcast unsubscribes it.
 */
using UnityEngine;

public class MenuScenarioButton : MonoBehaviour {

    //public
    public string buttonID;
    public string onText;
    public string hoverText;
    public string clickText;
    public string altText;
    public string altHoverText;
    public string altClickText;
    //private
    bool isHover;
    /// <summary>
    /// Set only in Awake. When it is true, tm is never assigned, so the TextMesh branches must not
    /// run.
    /// </summary>
    bool isGUIText;
    /// <summary>
    /// False shows onText/hoverText/clickText and true shows the alt strings. It starts false and
    /// changes only in ChangeButtonText.
    /// </summary>
    bool isAltText;
    Color onColor;
    Color offColor;
    Color hoverColor;
    MenuManager mm;
    TextMesh tm;

	// Use this for initialization
    void Awake() {
        // The listener is added in Awake, so a screen message can arrive before Start. Start then
        // honours isAltText instead of forcing the normal set.
        Messenger<string>.AddListener("menu sector screen", ChangeButtonText);
        Messenger.AddListener("messengers off", MessengersOff);
        //Check if its a guiText or not
        isGUIText = guiText ? true : false;
        if (!isGUIText) {
            tm = (TextMesh)gameObject.GetComponent("TextMesh");
        }
    }
    /// <summary>
    /// Removes both listeners, including this handler itself. After one "messengers off" broadcast
    /// the button no longer follows screen changes.
    /// </summary>
    private void MessengersOff() {
        Messenger<string>.RemoveListener("menu sector screen", ChangeButtonText);
        Messenger.RemoveListener("messengers off", MessengersOff);
    }
	void Start () {
        // An object tagged "manager" with a MenuManager must exist by Start. If
        // FindGameObjectWithTag finds none, the GetComponent call throws.
        mm = (MenuManager)GameObject.FindGameObjectWithTag("manager").GetComponent("MenuManager");
        hoverColor = mm.hoverTextColor;
        onColor = mm.onTextColor;
        offColor = mm.offTextColor;
        // A screen message heard before Start has already chosen the label set.
        if (isGUIText) {
            guiText.text = isAltText ? altText : onText;
            guiText.material.color = offColor;
        }
        else {
            tm.text = isAltText ? altText : onText;
            gameObject.renderer.material.color = offColor;
        }
	}
	
    private void OnMouseEnter() {
        isHover = true;
        switch (isAltText) {
            case false:
                if (isGUIText) {
                    guiText.text = hoverText;
                }
                else {
                    tm.text = hoverText;
                }
                break;
            case true:
                if (isGUIText) {
                    guiText.text = altHoverText;
                }
                else {
                    tm.text = altHoverText;
                }
                break;
        }
    }
    private void OnMouseExit() {
        isHover = false;
        switch (isAltText) {
            case false:
                if (isGUIText) {
                    guiText.text = onText;
                }
                else {
                    tm.text = onText;
                }
                break;
            case true:
                if (isGUIText) {
                    guiText.text = altText;
                }
                else {
                    tm.text = altText;
                }
                break;
        }
    }
    /// <summary>
    /// The click label stays until OnMouseUp replaces it. The broadcast goes out on press, not on
    /// release.
    /// </summary>
    private void OnMouseDown() {
        switch (isAltText) {
            case false:
                if (isGUIText) {
                    guiText.text = clickText;
                }
                else {
                    tm.text = clickText;
                }
                break;
            case true:
                if (isGUIText) {
                    guiText.text = altClickText;
                }
                else {
                    tm.text = altClickText;
                }
                break;
        }
        Messenger<string,string>.Broadcast("menu text button", buttonID, "click");
    }
    /// <summary>
    /// Picks hover or resting text from isHover. Example: press, drag off (OnMouseExit clears
    /// isHover and shows onText), then release: isHover is false, so onText stays.
    /// </summary>
    private void OnMouseUp() {
        switch (isAltText) {
            case true:
                if (isGUIText) {
                    guiText.text = isHover ? altHoverText : altText;
                }
                else {
                    tm.text = isHover ? altHoverText : altText;
                }
                break;
            case false:
                if (isGUIText) {
                    guiText.text = isHover ? hoverText : onText;
                }
                else {
                    tm.text = isHover ? hoverText : onText;
                }
                break;
        }
    }
    /// <summary>
    /// Keeps the hover state when switching sets, so a button under the pointer shows the matching
    /// hover text. Example: hovered while "scenario" arrives gives altHoverText. Any other value
    /// only logs and leaves both the text and isAltText unchanged.
    /// </summary>
    private void ChangeButtonText(string sectorScreen) {
        switch (sectorScreen) {
            case "scenario":
                isAltText = true;
                if (isGUIText) {
                    guiText.text = isHover ? altHoverText : altText;
                }
                else {
                    tm.text = isHover ? altHoverText : altText;
                }
                break;
            case "sector":
                isAltText = false;
                if (isGUIText) {
                    guiText.text = isHover ? hoverText : onText;
                }
                else {
                    tm.text = isHover ? hoverText : onText;
                }
                break;
            default:
                Debug.LogError("No such vs screen in ChangeButtonText. var = " + sectorScreen + " -MenuSecenarioButton");
                break;
        }
    }
}
