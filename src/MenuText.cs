/*
 * Slides GUIText menu items between their off, on and header positions with iTween, using the
 * duration, easing and header point read from the tagged manager in Awake. There are two kinds of
 * item. A regular item obeys "menu text" messages (id, command). A nav item (isNav) obeys "menu
 * nav" messages (id, state, label) and also takes its label from the message. A click broadcasts
 * "menu select" or "menu nav select" with the id and current label, unless isStaticText is set.
 */
using UnityEngine;

public class MenuText : MonoBehaviour {

    public string id;

    public float onXLoc;
    public float onYLoc;
    public float offXLoc;
    public float offYLoc;
    public float navXLoc;
    public float navYLoc;

    public bool isNav;
    /// <summary>
    /// Static items ignore clicks, but they still move on messages.
    /// </summary>
    public bool isStaticText; //do nothing

    //global vars
    float length;
    iTween.EasingType easeType;
    float headerX;
    float headerY;
    
	void Awake () {
        // Runs in Awake, so the manager must exist when this object loads. The values are copied
        // once, and later changes on the manager are not seen.
        MenuManager mm = (MenuManager)GameObject.FindGameObjectWithTag("manager").GetComponent("MenuManager");
        length = mm.length;
        easeType = mm.easeType;
        headerX = mm.headerX;
        headerY = mm.headerY;

        Messenger<string,string>.AddListener("menu text", MenuTextOrders);
        Messenger<string, string, string>.AddListener("menu nav", MenuNavOrders);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown() {
        if (!isStaticText) {
            if (isNav) {
                // Sends the current label along with the id, which requires a GUIText component on
                // this object.
                Messenger<string,string>.Broadcast("menu nav select", id, guiText.text);
            }
            else {
                Messenger<string, string>.Broadcast("menu select", id, guiText.text);
            }
        }
    }

    void MenuTextOrders(string to, string msg) {
        // Only the item whose id matches and that is not a nav item responds. Nav items use
        // MenuNavOrders.
        if (id == to && !isNav) {
            switch (msg) {
                case "header":
                    // Moves to the manager's header point with z = 0.
                    iTween.moveTo(gameObject, length, null, new Vector3(headerX, headerY, 0f), easeType);
                    break;
                case "on":
                    // Snaps to the off position before sliding in, so the item always enters from
                    // the same place, even if it was at the header.
                    transform.position = new Vector3(offXLoc, offYLoc, 0f);
                    iTween.moveTo(gameObject, length, null, new Vector3(onXLoc, onYLoc, 0f), easeType);
                    break;
                case "off":
                    iTween.moveTo(gameObject, length, null, new Vector3(offXLoc, offYLoc, 0f), easeType);
                    break;
                default:
                    Debug.LogWarning("Incorrect msg in MenuTextOrders. Msg = " + msg);
                    break;
            }
        }
    }
    void MenuNavOrders(string toNav, string state, string msg) {
        if (id == toNav && isNav) {
            switch (state) {
                case "on":
                    // Sets the label before sliding in, so one nav item can show different labels
                    // on each entry.
                    transform.position = new Vector3(offXLoc, offYLoc, 0f);
                    guiText.text = msg;
                    iTween.moveTo (gameObject, length, null, new Vector3(onXLoc, onYLoc, 0f), easeType);
                    break;
                case "off":
                    iTween.moveTo(gameObject, length, null, new Vector3(offXLoc, offYLoc, 0f), easeType);
                    break;
                // An unknown state only logs a warning. The item stays where it is.
                default:
                    Debug.LogWarning("Incorrect state in MenuNavOrders. State = " + state);
                    break;
            }
        }
    }
}
