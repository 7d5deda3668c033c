/*
 * A menu text entry that eases to (toX, toY) at start, shows its text in brackets with selectColor
 * on hover, broadcasts its id on click, and is shown or hidden by "menu on" and "menu off".
 */
using UnityEngine;

public class MenuFX : MonoBehaviour {
	
	public string id;
	
	public float fadeInTime;
	public float waitTime;
	public float fadeOutTime;
	public Color offColor;
	
	public float toX;
	public float toY;
	
	
	private string storeText;
	private Color storeColor;
	
	public Color selectColor;
	
	
	void Awake() {
		Messenger.AddListener("menu off", TurnOff);
		Messenger.AddListener("menu on", TurnOn);
	}
	
	// Use this for initialization
	void Start () {
		
		storeText = guiText.text;
		storeColor = guiText.material.color;
		
		iTween.moveTo(gameObject, fadeInTime, waitTime, new Vector3(toX, toY, 0), iTween.EasingType.easeInOutExpo);
	}
	
	void OnMouseEnter() {
	// An entry reading "Play" shows "(Play)" while hovered.
	guiText.text = "(" + storeText + ")";
	guiText.material.color = selectColor;
	}
	void OnMouseExit() {
	guiText.text = storeText;
	guiText.material.color = storeColor;
	}
	void OnMouseDown() {
	
	// Listeners run during this broadcast, before any level load. "vs" loads level 2, "standard"
	// loads level 1, and other ids load nothing.
	Messenger<string>.Broadcast("menu selected", id);
	
	if(id == "vs"){
	Application.LoadLevel(2);
	} else if (id == "standard"){
	Application.LoadLevel(1);
	}
	
	}
	
	void TurnOff(){
		guiText.enabled = false;
	}
	void TurnOn(){
		guiText.enabled = true;
	}
	
}
