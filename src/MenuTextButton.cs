using UnityEngine;

[AddComponentMenu("Scripts/Menus/TextButton")]
public class MenuTextButton : MonoBehaviour {
	
	public string buttonID;
	public string onText;
	public string hoverText;
	public string clickText;
	public int currentPlayer;
	public string altText;
	public string altHoverText;
	public string altClickText;
	
	private bool isHover;
	private bool isGUIText;
	private bool isAltText;
	private bool isCurrentPlayer;
	
	private Color onColor;
	private Color offColor;
	private Color hoverColor;
	private MenuManager mm;
	private TextMesh tm;
	private MeshRenderer mr;
	private BoxCollider bc;
	
	// Use this for initialization
	void Awake () {
		// when it receives a new number, it checks to see if it's 1 or 2 for showing arrow
		Messenger<int>.AddListener("menu current player", CurrentPlayerButton);
		Messenger.AddListener("messengers off", MessengersOff);
		
		// checks to see if it's guitext or text mesh
		if(isGUIText) {
		} else {
			// The component lookups run only when isGUIText is false, and nothing shown sets it,
			// so tm, mr and bc are always fetched here.
			tm = (TextMesh)gameObject.GetComponent("TextMesh");
			mr = (MeshRenderer)gameObject.GetComponent("MeshRenderer");
			bc = (BoxCollider)gameObject.GetComponent("BoxCollider");
		}
	}
	
	/// <summary>
	/// Unsubscribes both listeners from Awake so a destroyed button is not called by later
	/// broadcasts.
	/// </summary>
	void MessengersOff () {
		Messenger<int>.RemoveListener("menu current player", CurrentPlayerButton);
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	
	// Use this for initialization
	void Start () {
		// gets the number of players and the color to use for text
		mm = (MenuManager)GameObject.FindGameObjectWithTag("manager").GetComponent("MenuManager");
		// Colors come from the object tagged "manager", so that object needs a MenuManager or
		// Start throws.
		hoverColor = mm.hoverTextColor;
		onColor = mm.onTextColor;
		offColor = mm.offTextColor;
		
		// sets the current player number to 1
		currentPlayer = 1;
		
		// sets the display text to default on behavior
		if(isGUIText) {
			guiText.text = onText;
		} else {
			tm.text = onText;
		}
		
		// sets up the back player button to display differently
		if(buttonID == "player back") {
			// "player back" begins on its alt text, matching the state case 1 of
			// CurrentPlayerButton sets.
			tm.text = altText;
		}
		
		// sets off color to all text
		gameObject.renderer.material.color = offColor;
	}
	
	/// <summary>
	/// Hover, exit, click and release each pick the alt or normal text set, chosen by isAltText.
	/// </summary>
	void OnMouseEnter() {
		// sets is hover for returning to default when it leaves
		isHover = true;
		
		// chooses the hover text over the default text
		if(!isAltText) {
			if(isGUIText) {
				guiText.text = hoverText;
			} else {
				tm.text = hoverText;
			}
		} else if(isAltText == true) {
			if(isGUIText) {
				guiText.text = altHoverText;
			} else {
				tm.text = altHoverText;
			}
		}		
	}
	
	void OnMouseExit() {
		// not hover anymore, so returns back to default
		isHover = false;
		
		// chooses the default text over the hover text
		if(!isAltText) {
			if(isGUIText) {
				guiText.text = onText;
			} else {
				tm.text = onText;
			}
		} else if(isAltText == true) {
			if(isGUIText) {
				guiText.text = altText;
			} else {
				tm.text = altText;
			}
		}	
	}
	
	void OnMouseDown() {
		// shows the click text
		if(!isAltText) {
			if(isGUIText) {
				guiText.text = clickText;
			} else {
				tm.text = clickText;
			}
		} else if(isAltText == true) {
			if(isGUIText) {
				guiText.text = altClickText;
			} else {
				tm.text = altClickText;
			}
		}
		
		// sends a message to tell menu manager that text was clicked
		Messenger<string, string>.Broadcast("menu text button", buttonID, "click");
	}
	
	/// <summary>
	/// On release the text goes back to hover or idle by isHover, so leaving during a press still
	/// ends idle.
	/// </summary>
	void OnMouseUp() {
		// lets mouse up override onmousedownish
		if(isAltText) {
			if(isGUIText) {
				guiText.text = isHover ? altHoverText : altText;
			} else {
				tm.text = isHover ? altHoverText : altText;
			}
		} else {
			if(isGUIText) {
				guiText.text = isHover ? hoverText : onText;
			} else {
				tm.text = isHover ? hoverText : onText;
			}
		}
	}
	
	
	/// <summary>
	/// Only players 1 and 2 change the back and next buttons; any other number only updates
	/// currentPlayer.
	/// </summary>
	void CurrentPlayerButton(int player) {
		// sets the current player to the number given
		currentPlayer = player;
		
		switch(player) {
			case 1:
				// changes back so it leads to the end
				if(buttonID == "player back") {
					// Layer 2 is Ignore Raycast, so the hidden back button cannot be clicked.
					gameObject.layer = 2; //layer 2 is ignored
					isAltText = true;
					tm.text = altText;
					mr.enabled = false;
					isCurrentPlayer = true;
				} else if(buttonID == "player next") {
					isAltText = false;
					tm.text = onText;
					isCurrentPlayer = false;
				}
				break;
			case 2:	// allow it to be clicked
				if(buttonID == "player back") {
					gameObject.layer = 0;
					isAltText = false;
					tm.text = onText;
					mr.enabled = true;
					isCurrentPlayer = false;
				} else if(buttonID == "player next") {
					isAltText = true;
					tm.text = altText;
					isCurrentPlayer = true;
				}
				break;
		}
	}
}
