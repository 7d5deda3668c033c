/*
 * Records each player's chosen captain during the menu and carries the choices into the next
 * scene, where a "menu transfer" broadcast replays them. One instance is kept across scene loads,
 * and a newly loaded copy unregisters and destroys the older one in Awake. Each selection goes to
 * whichever player the last "menu current player" broadcast named. Start copies the captain
 * descriptions from the object tagged "info".
 */
using UnityEngine;

[AddComponentMenu("Scripts/Menus/MenuTransfer")]
public class MenuTransfer : MonoBehaviour {
	
	public string koDesc;
	public string adiraDesc;
	public string sorensonDesc;
	public string ramikDesc;
	public string xielDesc;
	public string godwinDesc;
	public string fentonDesc;
	public string eamDesc;
	public string idichiDesc;
	public string bariusDesc;
	public string lonhiemDesc;
	public string piroDesc;
	
	/// <summary>
	/// Player 1 is selected until a "menu current player" broadcast arrives, and all four captains
	/// default to "ko".
	/// </summary>
	private int currentPlayer = 1;
	private string captainP1 = "ko";
	private string captainP2 = "ko";
	private string captainP3 = "ko";
	private string captainP4 = "ko";
	/// <summary>
	/// The instance kept from the last menu; the menu's own copy takes over when it loads again.
	/// </summary>
	private static MenuTransfer kept;
	
	// Use this for initialization
	void Awake () {
		if (kept != null) {
			// Unregistering before Destroy matters because Destroy takes effect only at the end of
			// the frame; without it, the old instance would keep handling selections and transfers
			// alongside the new one.
			kept.MessengersOff();
			Destroy(kept.gameObject);
		}
		kept = this;
		Messenger<int>.AddListener("menu current player", CurrentPlayer);
		Messenger<string>.AddListener("menu captain select", CaptainSelect);
		Messenger.AddListener("menu transfer", TransferInfo);
	}
	
	/// <summary>
	/// Not called by "messengers off", which the menu sends before the match that still asks for
	/// the captains.
	/// </summary>
	void MessengersOff () {
		Messenger<int>.RemoveListener("menu current player", CurrentPlayer);
		Messenger<string>.RemoveListener("menu captain select", CaptainSelect);
		Messenger.RemoveListener("menu transfer", TransferInfo);
	}
	
	// Use this for initialization
	void Start () {
		// Keeps this object when the menu scene unloads, so the stored captains stay available to
		// the next scene.
		DontDestroyOnLoad(gameObject);
		
		MenuCaptainInfo cap = (MenuCaptainInfo)GameObject.FindGameObjectWithTag("info").GetComponent("MenuCaptainInfo");
		
		koDesc = cap.koDesc;
		adiraDesc = cap.adiraDesc;
		sorensonDesc = cap.sorensonDesc;
		ramikDesc = cap.ramikDesc;
		xielDesc = cap.xielDesc;
		godwinDesc = cap.godwinDesc;
		fentonDesc = cap.fentonDesc;
		eamDesc = cap.eamDesc;
		idichiDesc = cap.idichiDesc;
		bariusDesc = cap.bariusDesc;
		lonhiemDesc = cap.lonhiemDesc;
		piroDesc = cap.piroDesc;
	}
	
	void TransferInfo () {
		// All four slots are sent in order 1 to 4 every time, however many players took part.
		Messenger<int, string>.Broadcast("transfer captain info", 1, captainP1);
		Messenger<int, string>.Broadcast("transfer captain info", 2, captainP2);
		Messenger<int, string>.Broadcast("transfer captain info", 3, captainP3);
		Messenger<int, string>.Broadcast("transfer captain info", 4, captainP4);
	}
	
	void CurrentPlayer (int playerID) {
		currentPlayer = playerID;
	}
	
	void CaptainSelect (string captainID) {
		// A player number outside 1 to 4 leaves every stored captain unchanged.
		switch(currentPlayer) {
			case 1:
				captainP1 = captainID;
				break;
			case 2:
				captainP2 = captainID;
				break;
			case 3:
				captainP3 = captainID;
				break;
			case 4:
				captainP4 = captainID;
				break;
		}
	}
}
