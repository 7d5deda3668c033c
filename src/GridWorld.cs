/*
 * Colors and textures one sector tile from its inhabited, explored and controlled flags, and on
 * hover tints it and broadcasts the sector's name and status for other listeners to show. Start
 * settles the flags before the first paint, and leaving the tile repaints it from the flags.
 */
using UnityEngine;

public class GridWorld : MonoBehaviour {
	
	public string sectorName;
	private string status = "controlled"; // txt of status info for gridmouse
	private string statusUnexplored = "unexplored";
	
	public bool isInhabited;
	public bool isExplored;
	public bool isControlled;
	
	public Color unexploredColor;
	public Color exploredColor;
	public Color hoverColor;
	public Color selectedColor;
	public Color hoverSelectColor;
	
	public Texture uninhabitedTex;
	public Texture inhabitedTex;
	public Texture controlledTex;
	
	
	void Awake () {
	
	}
	
	void Start() {
	
		// A controlled sector counts as explored, so it starts with exploredColor.
		if(isControlled) {
		 isExplored = true;
		}
	
		ColorWorldGrid();
		TextureWorldGrid();
	
	}
	
	void OnMouseEnter() {
	gameObject.renderer.material.SetColor("_Color", hoverColor);
	
	Messenger<string>.Broadcast("sector name", sectorName);
	
	// Any sector that isn't controlled reports statusUnexplored, even when isExplored is true.
	if(isControlled) {
	Messenger<string>.Broadcast("sector status", status);
	} else {
	Messenger<string>.Broadcast("sector status", statusUnexplored);
	}
		
	
	}
	
	void OnMouseExit() {
	ColorWorldGrid();
	}
	
	void TextureWorldGrid() {
	
	// Control only changes the texture of an inhabited sector; an uninhabited one gets
	// uninhabitedTex either way.
	if(isInhabited) {
		if(isControlled){
		gameObject.renderer.material.SetTexture("_MainTex", controlledTex);
		} else {
		gameObject.renderer.material.SetTexture("_MainTex", inhabitedTex);
		}
	} else {
	gameObject.renderer.material.SetTexture("_MainTex", uninhabitedTex);
	}
	
	}
	
	void ColorWorldGrid() {
	
	if(isExplored) {
		gameObject.renderer.material.SetColor("_Color", exploredColor); 
	} else {
		gameObject.renderer.material.SetColor("_Color", unexploredColor);	
	}
	
	}
}
