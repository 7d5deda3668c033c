using UnityEngine;

/// <summary>
/// Receives popup requests over Messenger, stores the values a popup needs in public fields, then
/// instantiates a prefab whose PopupText copies the request's values in its Awake, inside
/// Instantiate. Each field therefore only has to hold until the next request overwrites it.
/// </summary>
public class PopupManager : MonoBehaviour {
	// Store popup spaw point.
	private Vector3 spawnPoint;
	
	public Color lifeTextColor;
	public Color shieldTextColor;
	public Color energyTextColor;
	public Color damageTextColor;
	public Color secondaryTextColor;

	/// <summary>
	/// These values are read by the spawned PopupText, not by this class, so they must be set
	/// before Instantiate is called.
	/// </summary>
	public int life = 0;
	public int shield = 0;
	public int energy = 0;
	public int damage = 0;
	public int selectedMove1Cost = 0;
	public int selectedMove2Cost = 0;
	public int selectedMove3Cost = 0;
	public int selectedRotate1Cost = 0;
	public int selectedRotate2Cost = 0;
	public int selectedAttack1Cost = 0;
	public int selectedAttack2Cost = 0;
	public int selectedAttack1 = 0;
	public int selectedAttack2 = 0;
	/// <summary>
	/// Only this attack damage is never updated by a message, so an "attack4" damage popup always
	/// shows this inspector value.
	/// </summary>
	public int selectedAttack4 = 35;
	public string hpText = " H";
	public string spText = " S";
	public string apText = " E";
	public string damageText = " DMG";
	public string maxText = "X";
	public string costType = "";
	public string currentState = "";
	public string announcement = "";
	public string announcementType = "";
	public string backgroundType = "";
	public GameObject statePopupObj;
	public GameObject lifeTextObj;
	public GameObject shieldTextObj;
	public GameObject shieldRechargeTextObj;
	public GameObject shieldMaxTextObj;
	public GameObject costTextObj;
	public GameObject energyTextObj;
	public GameObject energyMaxTextObj;
	public GameObject damageTextObj;
	public GameObject damageUpTextObj;
	public GameObject allyTextObj;
	public GameObject occupiedTextObj;
	public GameObject objectiveTextObj;
	public GameObject announcementTextObj;	
	public GameObject backgroundObj;
	
	// Set the same with populted objects' zRot. 
	private float xRot = 90f;
	/// <summary>
	/// Placed text is laid flat (90 on x) and turned 180 on y. PopupText re-applies the same x and
	/// zero z but takes y from the camera each frame.
	/// </summary>
	private float yRot = 180f;
	private float zRot = 0f;
	/// <summary>
	/// Height above the board for every board popup. Only x and z come from the caller.
	/// </summary>
	public float yPos = 0.25f;
	//	Postion info
	private Vector3 camPos;
	
	//	Tweening variables
	public float flashLength;
	public float length;
	public float length2;
	public float scale;
	public float move;
	public iTween.EasingType easingType;
	public iTween.EasingType scaleEasingType;
	
	/// <summary>
	/// Listeners are registered in Awake so they exist before any other object's Start can
	/// broadcast. The removals in MessengersOff must mirror this list exactly.
	/// </summary>
	void Awake() {
		Messenger<int, float, float>.AddListener("popup life", PopupLife);
		Messenger<int, float, float>.AddListener("popup shield", PopupShield);
		Messenger<int, float, float>.AddListener("popup shield powerup", PopupShieldPowerup);
		Messenger<int, float, float>.AddListener("popup energy", PopupEnergy);
		Messenger<int, float, float>.AddListener("popup energy max", PopupEnergyMax);
		Messenger<string, float, float>.AddListener("popup cost", PopupCost);
		Messenger<float, float>.AddListener("popup damage", PopupDamage);
		Messenger<int, float, float>.AddListener("popup damage up", PopupDamageUp);
		Messenger<string>.AddListener("popup state", PopupState);
		Messenger<float, float>.AddListener("popup ally", PopupAlly);
		Messenger<float, float>.AddListener("popup occupied", PopupOccupied);
		Messenger<float, float>.AddListener("popup objective", PopupObjective);
		Messenger<string, string>.AddListener("popup announcement", PopupAnnouncement);
		Messenger<string, string>.AddListener("captain vs announcement", PopupVsAnnouncement);
		Messenger.AddListener("popup help", PopupHelp);
		Messenger<string>.AddListener("popup background", PopupBackground);
		Messenger<int, int, int>.AddListener("selected move cost", SelectedMoveCost);
		Messenger<int, int>.AddListener("selected attack cost", SelectedAttackCost);
		Messenger<int, int>.AddListener("selected rotate cost", SelectedRotateCost);
		Messenger<int, int>.AddListener("selected attack", SelectedAttack);
		Messenger.AddListener("messengers off", MessengersOff);
	}
		
	/// <summary>
	/// Detaches every handler, including this one. Without it, the static Messenger would keep
	/// references to a destroyed manager.
	/// </summary>
	void MessengersOff() {
		Messenger<int, float, float>.RemoveListener("popup life", PopupLife);
		Messenger<int, float, float>.RemoveListener("popup shield", PopupShield);
		Messenger<int, float, float>.RemoveListener("popup shield powerup", PopupShieldPowerup);
		Messenger<int, float, float>.RemoveListener("popup energy", PopupEnergy);
		Messenger<int, float, float>.RemoveListener("popup energy max", PopupEnergyMax);
		Messenger<string, float, float>.RemoveListener("popup cost", PopupCost);
		Messenger<float, float>.RemoveListener("popup damage", PopupDamage);
		Messenger<int, float, float>.RemoveListener("popup damage up", PopupDamageUp);
		Messenger<string>.RemoveListener("popup state", PopupState);
		Messenger<float, float>.RemoveListener("popup ally", PopupAlly);
		Messenger<float, float>.RemoveListener("popup occupied", PopupOccupied);
		Messenger<float, float>.RemoveListener("popup objective", PopupObjective);
		Messenger<string, string>.RemoveListener("popup announcement", PopupAnnouncement);
		Messenger<string, string>.RemoveListener("captain vs announcement", PopupVsAnnouncement);
		Messenger.RemoveListener("popup help", PopupHelp);
		Messenger<string>.RemoveListener("popup background", PopupBackground);
		Messenger<int, int, int>.RemoveListener("selected move cost", SelectedMoveCost);
		Messenger<int, int>.RemoveListener("selected attack cost", SelectedAttackCost);
		Messenger<int, int>.RemoveListener("selected rotate cost", SelectedRotateCost);
		Messenger<int, int>.RemoveListener("selected attack", SelectedAttack);
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	
	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Costs are cached so a later energy popup can show the cost that matches its costType.
	/// </summary>
	void SelectedMoveCost(int move1, int move2, int move3) {
		selectedMove1Cost = move1;
		selectedMove2Cost = move2;
		selectedMove3Cost = move3;
	}
	
	void SelectedAttackCost(int attack1, int attack2) {
		selectedAttack1Cost = attack1;
		selectedAttack2Cost = attack2;
	}
	
	void SelectedRotateCost(int rotate1, int rotate2) {
		selectedRotate1Cost = rotate1;
		selectedRotate2Cost = rotate2;
	}
	
	/// <summary>
	/// These are the damage values shown by "damage" popups, chosen by costType, which PopupCost or
	/// PopupEnergy set.
	/// </summary>
	void SelectedAttack(int attack1, int attack2) {
		selectedAttack1 = attack1;
		selectedAttack2 = attack2;
	}
	
	/// <summary>
	/// The spawned background reads backgroundType, so the type is stored before Instantiate.
	/// </summary>
	void PopupBackground(string type) {
		backgroundType = type;
		Instantiate(backgroundObj);
	}
	
	void PopupAnnouncement(string msg, string type) {
		announcement = msg;
		announcementType = type;
		Instantiate(announcementTextObj);
	}
	
	/// <summary>
	/// The "temp" type is chosen here and is not supplied by the caller.
	/// </summary>
	void PopupVsAnnouncement(string p1Cap, string p2Cap) {
		announcement = p1Cap + " vs " + p2Cap;
		announcementType = "temp";
		Instantiate(announcementTextObj);
	}
	
	/// <summary>
	/// The broadcast runs before Instantiate, so only older popups that are listening are destroyed
	/// and the new one survives. DONT_REQUIRE_LISTENER keeps it from failing when no popup is
	/// alive.
	/// </summary>
	void PopupAlly(float xLoc, float zLoc) {
		//	If exsits, kill popup text first. This happens when energy and ally is 0 at the same time.
		Messenger.Broadcast("kill popup text", MessengerMode.DONT_REQUIRE_LISTENER);
		
		spawnPoint = new Vector3(xLoc, yPos, zLoc);
		Instantiate(allyTextObj, spawnPoint, Quaternion.Euler(new Vector3(xRot, yRot, zRot)));
	}
	
	void PopupOccupied(float xLoc, float zLoc) {
		//	If exsits, kill popup text first. This happens when energy and ally is 0 at the same time.
		Messenger.Broadcast("kill popup text", MessengerMode.DONT_REQUIRE_LISTENER);
		
		spawnPoint = new Vector3(xLoc, yPos, zLoc);
		Instantiate(occupiedTextObj, spawnPoint, Quaternion.Euler(new Vector3(xRot, yRot, zRot)));
	}
	
	void PopupObjective(float xLoc, float zLoc) {
		//	If exsits, kill popup text first. This happens when energy and ally is 0 at the same time.
		Messenger.Broadcast("kill popup text", MessengerMode.DONT_REQUIRE_LISTENER);
		
		spawnPoint = new Vector3(xLoc, yPos, zLoc);
		Instantiate(objectiveTextObj, spawnPoint, Quaternion.Euler(new Vector3(xRot, yRot, zRot)));
	}

	/// <summary>
	/// A gain does not clear older popups here. The spawned "life" popup does that itself in its
	/// Start.
	/// </summary>
	void PopupLife(int amount, float xLoc, float zLoc) {	
		if (amount < 0) {
			//	If exsits, kill popup text first. This happens when energy and ally is 0 at the same time.
			Messenger.Broadcast("kill popup text", MessengerMode.DONT_REQUIRE_LISTENER);
		}
		life = amount;
		spawnPoint = new Vector3(xLoc, yPos, zLoc);
		Instantiate(lifeTextObj, spawnPoint, Quaternion.Euler(new Vector3(xRot, yRot, zRot)));
	}
	
	/// <summary>
	/// Zero counts as a recharge, so it spawns the recharge prefab instead of the loss prefab. Only
	/// a negative amount clears older popups.
	/// </summary>
	void PopupShield(int amount, float xLoc, float zLoc) {	
		if (amount < 0) {
			//	If exsits, kill popup text first. This happens when energy and ally is 0 at the same time.
			Messenger.Broadcast("kill popup text", MessengerMode.DONT_REQUIRE_LISTENER);
		
			shield = amount;
			spawnPoint = new Vector3(xLoc, yPos, zLoc);
			Instantiate(shieldTextObj, spawnPoint, Quaternion.Euler(new Vector3(xRot, yRot, zRot)));
		}
		else {
			shield = amount;
			spawnPoint = new Vector3(xLoc, yPos, zLoc);
			Instantiate(shieldRechargeTextObj, spawnPoint, Quaternion.Euler(new Vector3(xRot, yRot, zRot)));
		}
	}
	
	void PopupShieldPowerup(int amount, float xLoc, float zLoc) {	
		//	If exsits, kill popup text first. This happens when energy and ally is 0 at the same time.
		Messenger.Broadcast("kill popup text", MessengerMode.DONT_REQUIRE_LISTENER);
		
		shield = amount;
		spawnPoint = new Vector3(xLoc, yPos, zLoc);
		Instantiate(shieldMaxTextObj, spawnPoint, Quaternion.Euler(new Vector3(xRot, yRot, zRot)));
	}
	
	/// <summary>
	/// costType is left set after this popup and is read later by "energy" and "damage" popups, so
	/// a damage popup reuses the most recent cost type.
	/// </summary>
	void PopupCost(string type, float xLoc, float zLoc) {
		//	If exsits, kill popup text first. This happens when energy and ally is 0 at the same time.
		Messenger.Broadcast("kill popup text", MessengerMode.DONT_REQUIRE_LISTENER);
		
		costType = type;
		spawnPoint = new Vector3(xLoc, yPos, zLoc);
		Instantiate(costTextObj, spawnPoint, Quaternion.Euler(new Vector3(xRot, yRot, zRot)));
	}
		
	/// <summary>
	/// Setting costType to "energy" here changes what a following damage popup shows. Its switch
	/// has no "energy" case, so it logs a warning and leaves the text unchanged.
	/// </summary>
	void PopupEnergy(int amount, float xLoc, float zLoc) {	
		//	If exsits, kill popup text first. This happens when energy and ally is 0 at the same time.
		Messenger.Broadcast("kill popup text", MessengerMode.DONT_REQUIRE_LISTENER);
		
		costType = "energy";
		energy = amount;
		spawnPoint = new Vector3(xLoc, yPos, zLoc);
		Instantiate(energyTextObj, spawnPoint, Quaternion.Euler(new Vector3(xRot, yRot, zRot)));
	}

	void PopupEnergyMax(int amount, float xLoc, float zLoc) {	
		//	If exsits, kill popup text first. This happens when energy and ally is 0 at the same time.
		Messenger.Broadcast("kill popup text", MessengerMode.DONT_REQUIRE_LISTENER);
		
		energy = amount;
		spawnPoint = new Vector3(xLoc, yPos, zLoc);
		Instantiate(energyMaxTextObj, spawnPoint, Quaternion.Euler(new Vector3(xRot, yRot, zRot)));
	}
	
	/// <summary>
	/// The damage amount is not passed in. It is chosen in PopupText from costType and the
	/// selectedAttack fields.
	/// </summary>
	void PopupDamage(float xLoc, float zLoc) {
		//	If exsits, kill popup text first. This happens when energy and ally is 0 at the same time.
		Messenger.Broadcast("kill popup text", MessengerMode.DONT_REQUIRE_LISTENER);
		
		spawnPoint = new Vector3(xLoc, yPos, zLoc);
		//	Spawn the damage popup.
		Instantiate(damageTextObj, spawnPoint, Quaternion.Euler(new Vector3(xRot, yRot, zRot)));
	}
	
	void PopupDamageUp(int amount, float xLoc, float zLoc) {	
		//	If exsits, kill popup text first. This happens when energy and ally is 0 at the same time.
		Messenger.Broadcast("kill popup text", MessengerMode.DONT_REQUIRE_LISTENER);
		
		damage = amount;
		spawnPoint = new Vector3(xLoc, yPos, zLoc);
		Instantiate(damageUpTextObj, spawnPoint, Quaternion.Euler(new Vector3(xRot, yRot, zRot)));
	}
	
	/// <summary>
	/// The old banner is told to destroy itself before the new one exists, so the new banner does
	/// not receive that message. The position (0.5, 0.95) looks like a viewport-style coordinate
	/// near the top centre.
	/// </summary>
	void PopupState(string state) {
		currentState = state;
		Messenger.Broadcast("popup state destroy", MessengerMode.DONT_REQUIRE_LISTENER);
		
		Instantiate(statePopupObj, new Vector3(0.5f, 0.95f, 0f), Quaternion.identity);
	}
	
	void PopupHelp() {
	}
}
