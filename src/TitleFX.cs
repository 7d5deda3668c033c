/*
 * A clickable title text that slides in at start, later slides out, brightens while hovered, and
 * hides and shows itself on the menu messages.
 */
using UnityEngine;

public class TitleFX : MonoBehaviour {

	public float fadeInTime;
	public float waitTime;
	public float fadeOutTime;
	public Color offColor;
	public Color onColor;
	public float fromX;
	public float fromY;
	public float toX;
	public float toY;
	void Awake()
	{
		Messenger.AddListener("menu off", TurnOff);
		Messenger.AddListener("menu on", TurnOn);
	}
		
	
	void Start () 
	{
		guiText.material.color = offColor;
		
		//iTween (object to animate, object destination)
		iTween.moveFrom(this.gameObject, fadeInTime, 0, new Vector3(fromX, fromY, 0), iTween.EasingType.easeOutExpo);
		// Both moves are queued at once; the second waits twice waitTime before sliding to toX,
		// toY over fadeOutTime.
		iTween.moveTo(this.gameObject, fadeOutTime, waitTime*2, new Vector3(toX, toY, 0), iTween.EasingType.easeInOutExpo);
	}
	
	void OnMouseEnter()
	{
		guiText.material.color = onColor;
	}
	
	void OnMouseExit()
	{
		guiText.material.color = offColor;
	}
	
	void OnMouseDown()
	{
		// This object also listens for "menu off", so a click hides it through TurnOff.
		Messenger.Broadcast("menu off");
	}
	
	void TurnOff()
	{
		guiText.enabled = false;
	}
	
	void TurnOn()
	{
		guiText.enabled = true;
	}
}
