/*
 * Places a pickup on one board square, gives it one of four random kinds, and hands a bonus to the
 * piece that lands there, all through Messenger broadcasts keyed by the square's x and z. Awake
 * subscribes to move and info messages and finds the BoardManager. Start reads its settings, picks
 * the kind, tints shell and light, then scales in and announces "powerup on". A move onto the
 * square reaches PowerupPiece through MoveCheck, or through HPPercent for hull pickups, and
 * PowerupPiece broadcasts the bonus and "powerup off" and then scales out. DestroyMe goes through
 * MessengersOff so no listener outlives the object.
 */
using UnityEngine;

public class Powerup : MonoBehaviour {
	
	/// <summary>
	/// None is the first member, so currentPowerupType reads None until Start picks a kind; a
	/// Powerup destroyed early in Start therefore skips the hull-only unsubscribe.
	/// </summary>
	private enum PowerupType {None, HP, SP, AP, DMG};
	private enum LightJob {Starting, Pulse, Steady, Ending};
	/// <summary>
	/// Only Pulse drives the light in Update; PowerupPiece switches to Ending so the pulse stops
	/// while the pickup shrinks.
	/// </summary>
	private LightJob currentLightJob = LightJob.Pulse;
	private PowerupType currentPowerupType;
	
	/// <summary>
	/// Seconds per full light pulse cycle in Update.
	/// </summary>
	private float pulseDuration = 5;
	private float endDuration = 1;
	
	public Material hpMat;
	public Material spMat;
	public Material apMat;
	public Material dmgMat;
	
	public int hpAmount;
	public int spAmount;
	public int apAmount;
	public int dmgAmount;
	
	public Color hpLightColor;
	public Color spLightColor;
	public Color apLightColor;
	public Color dmgLightColor;

	public string hpInfo;
	public string spInfo;
	public string apInfo;
	public string dmgInfo;
		
	/// <summary>
	/// Captured once in Start; every handler matches incoming coordinates against these by exact
	/// float equality, so later movement of the object is not seen by the handlers.
	/// </summary>
	private float myX;
	private float myZ;
	
	public GameObject powerupShell;
	private Light powerupLight;
	
	private BoardManager bm;
	
	//MESSENGERS
	void Awake()
	{
		Messenger<float, float>.AddListener("piece moved to", MoveCheck);
		Messenger<float, float>.AddListener("powerup info", Info);
		
		Messenger.AddListener("messengers off", MessengersOff);
		
        bm = (BoardManager)GameObject.FindGameObjectWithTag("manager").GetComponent("BoardManager");
		
		//get light
		powerupLight = gameObject.GetComponentInChildren<Light>();
		
		
	}
	void MessengersOff()
	{
        Messenger<float, float>.RemoveListener("piece moved to", MoveCheck);
        Messenger<float, float>.RemoveListener("powerup info", Info);
		
		// The hull-percent listener is added in Start only for HP pickups, so it is removed only
		// for them.
		if (currentPowerupType == PowerupType.HP)
		{
        	Messenger<float, float, float>.RemoveListener("piece hp percent", HPPercent);
		}
		
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	
	// Use this for initialization
	void Start () 
	{
		// With powerups turned off the object removes itself before choosing a kind or announcing
		// its square.
		if ( bm.usePowerups == false ) { DestroyMe(); return; }
		
		myX = transform.position.x;
		myZ = transform.position.z;
		
		//set lights
		powerupLight.enabled = bm.usePowerupLight == true ? true : false;
		
		
		//randomize type of powerup
		int myPowerupType = Random.Range(1, 5);
		
		switch(myPowerupType)
		{
		case 1:
			currentPowerupType = PowerupType.HP;
			powerupShell.renderer.material = hpMat;
			powerupLight.color = hpLightColor;
			break;
		case 2:
			currentPowerupType = PowerupType.SP;
			powerupShell.renderer.material = spMat;
			powerupLight.color = spLightColor;
			break;
		case 3:
			currentPowerupType = PowerupType.DMG;
			powerupShell.renderer.material = dmgMat;
			if ( powerupLight != null)
			{
				powerupLight.color = dmgLightColor;
			}
			break;
		case 4:
			currentPowerupType = PowerupType.AP;
			powerupShell.renderer.material = apMat;
			powerupLight.color = apLightColor;
			break;
		}
		
		// Hull pickups wait for the piece's hull percentage instead of the plain move message, so
		// a fully repaired piece can stand here without using it.
		if (currentPowerupType == PowerupType.HP)
		{
        	Messenger<float, float, float>.AddListener("piece hp percent", HPPercent);
		}
		
		//animate in
		iTween.scaleFrom(gameObject, 1, null, new Vector3(0.01f, 0.01f, 0.01f), iTween.EasingType.easeInExpo, "StartScaleEnd", null);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (currentLightJob == LightJob.Pulse)
		{
            // With pulseDuration 5: Time.time 2.5 gives angle pi, cos -1, intensity 4; Time.time 5
            // gives cos 1, intensity 8, so intensity swings between 4 and 8 every five seconds.
            float angle = Time.time / pulseDuration * 2 * Mathf.PI;
            float pulse = Mathf.Cos(angle) * 2 + 6;
			gameObject.light.intensity = pulse;
		}
		
		else if (currentLightJob == LightJob.Ending)
		{
		}
	}
	void StartScaleEnd()
	{
		//allows powerup to land on
		Messenger<float, float>.Broadcast("powerup on", myX, myZ);
	}
	
	void Info(float xLoc, float zLoc)
	{
		// Only the pickup on the queried square answers; it clears the stats panel first, then
		// fills title, tag, icon, text and class for its kind.
		if (xLoc == myX && zLoc == myZ)
		{
			//house cleaning
			Messenger.Broadcast("gui stats off");
			
			Messenger<string>.Broadcast("stats title custom", "Resource");
			Messenger<string>.Broadcast("stats info tag", "resource");
			Messenger<string>.Broadcast("stats icon", "Resource");
			
			switch(currentPowerupType)
			{
			case PowerupType.HP:
				Messenger<string>.Broadcast("stats info custom", hpInfo);
				Messenger<string>.Broadcast("stats class custom", "Hull");
				break;
			case PowerupType.SP:
				Messenger<string>.Broadcast("stats info custom", spInfo);
				Messenger<string>.Broadcast("stats class custom", "Shield");
				break;
			case PowerupType.AP:
				Messenger<string>.Broadcast("stats info custom", apInfo);
				Messenger<string>.Broadcast("stats class custom", "Energy");
				break;
			case PowerupType.DMG:
				Messenger<string>.Broadcast("stats info custom", dmgInfo);
				Messenger<string>.Broadcast("stats class custom", "Attack");
				break;
			default:
				Debug.LogError("Wrong powerup type in Info, - Powerup");
				break;
			}
		}
	}
	
	void StatsOff()
	{
		Messenger.Broadcast("gui stats hp off");
		Messenger.Broadcast("gui stats sp off");
		Messenger.Broadcast("gui stats ap off");
	}
	
	void MoveCheck(float xLoc, float zLoc)
	{
		// A hull powerup is taken through HPPercent alone, so it is not given twice.
		if (xLoc == myX && zLoc == myZ && currentPowerupType != PowerupType.HP)
		{
			PowerupPiece();
		}
	}
	
	//special case healing
	void HPPercent(float xLoc, float zLoc, float percentHP)
	{
		if (xLoc == myX && zLoc == myZ)
		{
			// A piece at exactly full hull (1) leaves the pickup in place for a later visitor.
			if (percentHP != 1)
			{
				PowerupPiece();
			}
		}
	}
	
	void PowerupPiece()
	{
		switch(currentPowerupType)
		{
		case PowerupType.HP:
			Messenger<float, float, int>.Broadcast("powerup piece hp", myX, myZ, hpAmount);
			break;
		case PowerupType.SP:
			Messenger<float, float, int>.Broadcast("powerup piece sp", myX, myZ, spAmount);
			break;
		case PowerupType.AP:
			Messenger<float, float, int>.Broadcast("powerup piece ap", myX, myZ, apAmount);
			break;
		case PowerupType.DMG:
			Messenger<float, float, int>.Broadcast("powerup piece dmg", myX, myZ, dmgAmount);
			break;
		default:
			Debug.LogError("Wrong powerup type. Switching to guns. -Powerup");
			Messenger<float, float, int>.Broadcast("powerup piece dmg", myX, myZ, dmgAmount);
			break;		
		}
		// Pairs with the "powerup on" sent when the scale-in ended.
		Messenger<float, float>.Broadcast("powerup off", myX, myZ);
		
		//animate death
		iTween.scaleTo(gameObject, 1, null, new Vector3(0.01f, 0.01f, 0.01f), iTween.EasingType.easeOutExpo, "PowerupPieceEnd", null, iTween.LoopType.none);
		currentLightJob = LightJob.Ending;
	}
	
	void PowerupPieceEnd()
	{
		DestroyMe();
	}
	
	void DestroyMe()
	{
		MessengersOff();
		Destroy(gameObject);
	}
}
