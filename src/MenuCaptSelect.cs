/*
 * Makes one captain slot in the selection grid react to the mouse. Hovering tints the slot unless
 * it is selected. Clicking broadcasts a deselect to all slots, then broadcasts this slot's
 * captainID, so only the slot with the matching ID keeps the selected colour. Colours come from
 * the MenuManager found by the "manager" tag.
 */
using UnityEngine;

public class MenuCaptSelect : MonoBehaviour {
	
	MenuManager mm;
	public string captainID;
	Color defaultColor;
	Color hoverColor;
	Color selectedColor;
	bool isHover;
	bool isSelected;
	
	void Awake ()
	{
		Messenger.AddListener("menu captain select off",SelectOff);
		Messenger<string>.AddListener("menu captain select",CaptainSelect);
		Messenger.AddListener("messengers off",MessengersOff);
	}
	
	// Use this for initialization
	void Start ()
	{
		mm = (MenuManager)GameObject.FindGameObjectWithTag("manager").GetComponent("MenuManager");
		defaultColor = gameObject.renderer.material.color;
		hoverColor = mm.hoverCaptainColor;
		selectedColor = mm.selectedCaptainColor;
		
		// Each slot runs this locally, so the "ko" slot starts selected and every other slot turns
		// itself off.
		CaptainSelect("ko");
	}
	
	void OnMouseDown()
	{
		// The off message goes out first, so every slot resets before the matching one is marked.
		Messenger.Broadcast("menu captain select off");
		Messenger<string>.Broadcast ("menu captain select",captainID);
	}
	
	void OnMouseEnter()
	{
		isHover = true;
		
		if(!isSelected){
		gameObject.renderer.material.SetColor("_Color",hoverColor);
		}
	}
	
	void OnMouseExit()
	{
		isHover = false;
		
		// A selected slot goes back to its selected colour when the mouse leaves.
		if(isSelected){
			gameObject.renderer.material.SetColor("_Color",selectedColor);
		} else {
			gameObject.renderer.material.SetColor("_Color",defaultColor);
		}
	}
	
	void CaptainSelect(string captainSelected)
	{
		if(captainID == captainSelected){
			isSelected = true;
			gameObject.renderer.material.SetColor("_Color",selectedColor);
		} else {
			SelectOff();
		}
	}
	
	void SelectOff()
	{
		isSelected = false;
		gameObject.renderer.material.SetColor("_Color",defaultColor);
	}
	
	void MessengersOff() {
		Messenger.RemoveListener("menu captain select off",SelectOff);
		Messenger<string>.RemoveListener("menu captain select",CaptainSelect);
		Messenger.RemoveListener("messengers off",MessengersOff);
	}
}
