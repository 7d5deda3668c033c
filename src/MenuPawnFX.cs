/*
 * Animates a menu piece with iTween. Clicking moves it to x 0, tilts it, and broadcasts "menu on".
 * Each "menu selected" flashes and spins it, and "menu off" moves it aside and resets its
 * rotation. Its starting colour and y and z are cached in Start as the points the animations
 * return to.
 */
using UnityEngine;

public class MenuPawnFX : MonoBehaviour {

	public float spinRate;
	public Color selectColor;
	private Color storeColor;
	public float fxTime;
	
	public float yPos;
	public float menuOffScale;
	
	private float zStore;
	private float yStore;
	
	// Use this for initialization
	void Awake () {
		Messenger<string>.AddListener("menu selected", MenuSelect);
		Messenger.AddListener("menu off", MenuOffMove);
		Messenger.AddListener("messengers off", MessengersOff);
	}
	
	void MessengersOff () {
		Messenger<string>.RemoveListener("menu selected", MenuSelect);
		Messenger.RemoveListener("menu off", MenuOffMove);
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	
	void Start () {
		storeColor = gameObject.renderer.material.color;
		
		yStore = gameObject.transform.position.y;
		zStore = gameObject.transform.position.z;

	}
	
	void OnMouseEnter() {
	renderer.material.color = selectColor;
	
	}
	void OnMouseExit() {
	renderer.material.color = storeColor;
	}
	
	void OnMouseDown() {
	iTween.moveTo(gameObject, fxTime, null, new Vector3(0f,yStore,zStore), iTween.EasingType.easeOutExpo);
	iTween.rotateTo(gameObject, fxTime, null, new Vector3(90f,45f,0f), iTween.EasingType.easeOutExpo);
	
	Highlight();
	Messenger.Broadcast("menu on");
	}
	
	void MenuSelect(string menuID) {
	
	Highlight();
	Spin();
	
	}
	
	void Highlight() {
	renderer.material.color = storeColor;
	// The fade lasts fxTime/3.4, about 0.29 s for an fxTime of 1.
	iTween.fadeFrom(gameObject, fxTime/3.4f, null, 189f, iTween.EasingType.easeOutExpo);
	
	}
	
	void Spin() {
	// Adds spinRate degrees about y to the current rotation, so repeated selections keep turning
	// it.
	iTween.rotateAdd(gameObject, fxTime, null, new Vector3(0f,spinRate,0f), iTween.EasingType.easeOutExpo);
	}
	
	void MenuOffMove () {
	// Pulled back along z by menuOffScale: with zStore 5 and menuOffScale 2 it ends at z 3.
	iTween.moveTo(gameObject, fxTime, null, new Vector3(0.1f,yPos,zStore - menuOffScale), iTween.EasingType.easeOutExpo);
	iTween.rotateTo(gameObject, fxTime, null, Vector3.zero, iTween.EasingType.easeOutExpo);
	}
	
}
