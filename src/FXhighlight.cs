/*
 * Tints the object with highlightColor while the mouse hovers over it, and puts back the colour it
 * had on entry when the mouse leaves.
 */
using UnityEngine;

public class FXhighlight : MonoBehaviour {

	private Color baseColor;
	public Color highlightColor;
	
	// Use this for initialization
	void Awake ()
	{

	}
	
		// Use this for initialization
	void Start ()
	{

	}

	void OnMouseEnter()
	{
		// An object without a renderer falls back to its GUIText material.
		if(!gameObject.renderer){
			baseColor = gameObject.guiText.material.color;
			gameObject.guiText.material.color = highlightColor;
		} else {
			baseColor = gameObject.renderer.material.color;
			gameObject.renderer.material.color = highlightColor;
		}
	}
	
	void OnMouseExit()
	{
		if(!gameObject.renderer){
			gameObject.guiText.material.color = baseColor;
		} else {
			gameObject.renderer.material.color = baseColor;
		}
	}
}
