/*
 * Slides a group of menu objects vertically with iTween when a "menu sector screen" message
 * arrives. The group whose groupId matches the message moves to y = -8.5, and every other group
 * moves to y = -28.5, keeping x and z. Example: "scenario" brings the "scenario" group into view
 * and sends the "sector" group below.
 */
using UnityEngine;

public class MenuSectorGroup : MonoBehaviour {

    public string groupId;

    float yOn = -8.5f;
    float yOff = -28.5f;

	void Awake () {
        Messenger<string>.AddListener("menu sector screen", SectorScreen);
        Messenger.AddListener("messengers off", MessengersOff);
	}
    void MessengersOff() {
        Messenger<string>.RemoveListener("menu sector screen", SectorScreen);
        Messenger.RemoveListener("messengers off", MessengersOff);
    }
    void SectorScreen(string sectorScreen) {
        if (sectorScreen == groupId) {
            Vector3 pos = new Vector3(gameObject.transform.position.x, yOn, gameObject.transform.position.z);
            iTween.moveTo(gameObject, null, null, pos);
        }
        else {
            Vector3 pos = new Vector3(gameObject.transform.position.x, yOff, gameObject.transform.position.z);
            iTween.moveTo(gameObject, null, null, pos);
        }
    }
}
