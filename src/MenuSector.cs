/*
 * A clickable sector tile that broadcasts its sectorID on hover and on click. Every tile listens
 * to the same hover message, and only the tile whose ID matches turns white. The exit broadcast
 * makes every tile restore the color it captured in Start.
 */
using UnityEngine;

public class MenuSector : MonoBehaviour {

    public string sectorID;
    Color baseColor;
    
    void Awake() {
        Messenger<string>.AddListener("menu sector hover", SectorHover);
        Messenger.AddListener("menu sector exit", SectorExit);
        Messenger.AddListener("messengers off", MessengersOff);
    }
	// Use this for initialization
	void Start () {
        // The color SectorExit restores. It is captured before any hover can recolor the material.
        baseColor = gameObject.renderer.material.color;
	}
	
    void OnMouseEnter() {
        Messenger<string>.Broadcast("menu sector hover", sectorID);
    }
    void OnMouseExit() {
        Messenger.Broadcast("menu sector exit");
    }
	
    void OnMouseDown() {
        Messenger<string>.Broadcast("menu sector select", sectorID);
    }
    void SectorHover(string id) {
        if (id == sectorID) {
            gameObject.renderer.material.SetColor("_Color", Color.white);
        }
    }
    /// <summary>
    /// Runs on every tile for any exit, so all tiles reset, not just the one the pointer left.
    /// </summary>
    void SectorExit() { 
        gameObject.renderer.material.SetColor("_Color", baseColor);
    }
    void MessengersOff() {
        Messenger<string>.RemoveListener("menu sector hover", SectorHover);
        Messenger.RemoveListener("menu sector exit", SectorExit);
        Messenger.RemoveListener("messengers off", MessengersOff);
    }


}
