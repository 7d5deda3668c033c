/*
 * A headline TextMesh that shows sectorText or scenarioText depending on the "menu sector screen"
 * message. Start shows sectorText first.
 */
using UnityEngine;

public class MenuSectorHeadline : MonoBehaviour {

    public string sectorText;
    public string scenarioText;

    TextMesh tm;

	// Use this for initialization
	void Awake () {
        Messenger<string>.AddListener("menu sector screen", SectorPage);
        Messenger.AddListener("messengers off", MessengersOff);
        
	}
    void MessengersOff() {
        Messenger<string>.RemoveListener("menu sector screen", SectorPage);
        Messenger.RemoveListener("messengers off", MessengersOff);
    }
    void Start() {
        tm = (TextMesh)gameObject.GetComponent("TextMesh");
        tm.text = sectorText;
    }
    void SectorPage(string pageID) {
        switch (pageID) {
            case "sector":
                tm.text = sectorText;
                break;
            case "scenario":
                tm.text = scenarioText;
                break;
            // Unknown page IDs only log an error, and the headline keeps its current text.
            default:
                Debug.LogError("Wrong pageID for sector page, -MenuSectorHeadline");
                break;
        }
    }
}
