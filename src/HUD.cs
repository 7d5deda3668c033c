/*
 * Draws the in-game HUD with Unity's immediate-mode GUI. It shows ship stats pushed in over the
 * messenger and the round and turn read from the sibling GameManager. Three buttons broadcast "set
 * state" and one broadcasts "new turn". Every size and position is a multiple of hudSize or a
 * button texture's width. Listeners are added in Awake, and all of them, including the one for
 * "messengers off", are dropped when that event fires.
 */
using UnityEngine;

public class HUD : MonoBehaviour {
	
	private string shipType;
	
	private float life;
	private float defense;
	private float ap;
	private bool attacked;
	private bool moved;
	private bool rotated;
	
	/// <summary>
	/// Read on every OnGUI for round and turn, so a GameManager must sit on this same GameObject.
	/// </summary>
	private GameManager gm;
	
	private string pieceTypeHUD = "Class";
	private string lifeHUD = "Life";
	private string defenseHUD = "Shield";
	private string apHUD = "Power";
	private string optionsHUD = "Options";
	private string pauseHUD = "Pause";
	private string nextTurnHUD = "Next Turn";
	private string space = " ";
	private string percent = "%";
	private string roundHUD = "Round";
	private string turnHUD = "Turn";
	
	public Texture2D attackStateHUD;
	public Texture2D moveStateHUD;
	public Texture2D rotateStateHUD;
	public Texture2D turnButtonHUD;
	
	public float hudSize;
	
	private bool showStatHUD = true;
	private bool showHUD = true;
	
	// Use this for initialization
	void Awake () {
	// Listeners go in during Awake so they are in place before any other object's Start can
	// broadcast to them.
	gm = (GameManager)gameObject.GetComponent("GameManager");
		Messenger<string>.AddListener("hud info 1", HudInfo1);
		Messenger<float, float, float>.AddListener("hud info 2", HudInfo2);
		Messenger<bool,bool,bool>.AddListener("hud info 3", HudInfo3);
		
		Messenger.AddListener("hud info on", HudInfoOn);
		Messenger.AddListener("hud info off", HudInfoOff);
		Messenger.AddListener("hud info toggle", HudInfoToggle);
		
		Messenger.AddListener("messengers off", MessengersOff);
	}
	
	void MessengersOff () {
		Messenger<string>.RemoveListener("hud info 1", HudInfo1);
		Messenger<float, float, float>.RemoveListener("hud info 2", HudInfo2);
		Messenger<bool,bool,bool>.RemoveListener("hud info 3", HudInfo3);
		
		Messenger.RemoveListener("hud info on", HudInfoOn);
		Messenger.RemoveListener("hud info off", HudInfoOff);
		Messenger.RemoveListener("hud info toggle", HudInfoToggle);
		
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	
	void Start () {

	}
	
	void OnGUI() {
	
		// Stats stack one hudSize apart; with hudSize 20 the rows sit at y 20, 40, 60 and 80.
		if(showStatHUD){	
		
		GUI.Label(new Rect(hudSize, hudSize, hudSize*4, hudSize), shipType);
		GUI.Label(new Rect(hudSize, hudSize*2, hudSize*4, hudSize), lifeHUD + space + life + percent);
		GUI.Label(new Rect(hudSize, hudSize*3, hudSize*4, hudSize), defenseHUD + space + defense + percent);
		GUI.Label(new Rect(hudSize, hudSize*4, hudSize*8, hudSize), apHUD + space + ap);
		}
		
		// The label is hudSize*8 wide and starts hudSize*8 left of mid-screen, so its right edge
		// falls exactly on the screen's centre.
		GUI.Label(new Rect(Screen.width/2 - hudSize*8, hudSize, hudSize*8, hudSize), roundHUD + space + gm.round + space + turnHUD + space + gm.turn);
		
		// button to change state
		if(GUI.Button(new Rect(hudSize, Screen.height - (hudSize*3), attackStateHUD.width, attackStateHUD.height), attackStateHUD)) {
		// The three state buttons share y = Screen.height - hudSize*3, and each starts where the
		// previous texture's width ends.
		Messenger<string>.Broadcast("set state", "attack");
		}
		if(GUI.Button(new Rect(hudSize + attackStateHUD.width, Screen.height - (hudSize*3), moveStateHUD.width, moveStateHUD.height), moveStateHUD)) {
		Messenger<string>.Broadcast("set state", "move");
		}
		if(GUI.Button(new Rect(hudSize + attackStateHUD.width + moveStateHUD.width, Screen.height - (hudSize*3), rotateStateHUD.width, rotateStateHUD.height), rotateStateHUD)) {
		Messenger<string>.Broadcast("set state", "rotate");
		}
		// Top right: its x leaves exactly its texture width to the screen edge.
		if(GUI.Button(new Rect(Screen.width - turnButtonHUD.width, hudSize, turnButtonHUD.width, turnButtonHUD.height), turnButtonHUD)) {
		Messenger.Broadcast("new turn");
		}
	
	}
	
	void HudInfo1 (string type) {
	shipType = type;
	}
	void HudInfo2 (float l, float d, float a) {
	life = l;
	defense = d;
	ap = a;
	}
	void HudInfo3 (bool a, bool m, bool r) {
	
	}
	void HudInfoOff () {
	showStatHUD = false;
	}
	void HudInfoOn () {
	showStatHUD = true;
	}
	void HudInfoToggle() {
	// Flips the flag, the same as showStatHUD = !showStatHUD.
	showStatHUD = (showStatHUD) ? false : true;
	}
	
}
