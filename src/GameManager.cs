using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
	//Conditions is needed for a deathmatch, capture the flag, or king of the hill game
	public enum Conditions {Kings, Deathmatch, Capture};
	public static Conditions player1Conditions;
	public static Conditions player2Conditions;
	public static Conditions player3Conditions;
	public static Conditions player4Conditions;

	public enum Status {Normal, KingDestroyed, NotUsed};
	public Status p1Status = Status.NotUsed;
	public Status p2Status = Status.NotUsed;
	public Status p3Status = Status.NotUsed;
	public Status p4Status = Status.NotUsed;

	public bool draftMode = false; //False means menu controls stats and captains

	//Turn on see enemy stats, used to show hp, shield and energy of opponent
	public bool seeEnemyStats = false;
	
	public GameObject bgPrefab;
	public GameObject guiStatsPrefab;
	public GameObject guiPlayerHudPrefab;

	//Holds captains on each player
	private string captainP1 = "none"; 
	private string captainP2 = "none";
	private string captainP3 = "none";
	private string captainP4 = "none";
	
	//Turn on or off captain animations, saves processing power
	public bool doCaptainAttackAnimations = false;
	
	//Captain fx prefabs
	public GameObject koAttackPrefab;
	public GameObject adiraAttackPrefab;
	public GameObject sorensonAttackPrefab;
	public GameObject ramikAttackPrefab;
	public GameObject xielAttackPrefab;
	public GameObject godwinAttackPrefab;
	public GameObject fentonAttackPrefab;
	public GameObject eamAttackPrefab;
	public GameObject idichiAttackPrefab;
	public GameObject bariusAttackPrefab;
	public GameObject lonhiemAttackPrefab;
	public GameObject piroAttackPrefab;
	
	//Player info
	public int players;
	public int playersAlive;
	
	//Game Screen information
	private int screenXFullRes = 1024;
	private int screenYFullRes = 768;
	
	private int screenXWinRes = 640;
	private int screenYWinRes = 480;
	
	//Input settings
	public enum State {Attack, Move, Rotate};
	public static State state = State.Move;
	
	//Normal/AP colors
	public Color player1Color;
	public Color player2Color;
	public Color player3Color;
	public Color player4Color;
	public Color playerSelectColor; //Just for pulsing color animation
	
	public Color playerAttackSelectColor;
	public Color playerMoveSelectColor;
	public Color playerRotateSelectColor;
	public Color playerOffColor;
	public Color playerHitColor;
	
	public Color actionMoveColor;
	public Color actionAttackColor;
	public Color actionRotateColor;

	public bool defaultHighlight; //If default hightlight is on, isHighlightActive becomes true
	public bool isHighlightActive = false; //Highlight just shows available pieces
	
	//Colors used by states
	//LIFE
	public Color lifeFullColor;
	public Color lifeEmptyColor;
	
	//Shield
	public Color shieldFullColor;
	public Color shieldEmptyColor;
	
	//Energy
	public Color energyFullColor;
	public Color energyEmptyColor;
	
	//Turn off color
	public Color barOffColor;

	//Overlay type
	public enum Overlay {Normal, Life, Shield, Energy};
	public static Overlay overlay;

	//Stats tracking
	private static float pointTotal;
	private static float matchTimeTotal;
	private static float matchTimedTimeTotal;
	private static int matchTotal;

	private static int roundTotal;
	private static int turnTotal;
	
	private static int winTotal;
	private static int deathTotal;
	
	private static float damageGivenTotal;
	private static float damageTakenTotal;
	private static float damageDefendedTotal;
	
	private static int piecesLostTotal;
	private static int piecesDestroyedTotal;
	
	private static int attackingTotal;
	private static int defendingTotal;
	
	private static float apCollectedTotal;
	private static float apSpentTotal;
	
	private static float apMovementTotal;
	private static float apAttackRangeTotal;
	private static float apAttackRateTotal;
	private static float apRotateTotal;
	
	//Current stats
	public int round;
	public int turn;

	private float matchTime;
	private float roundTime;
	private float turnTime;
	
	private float damageGiven;
	private float damageTaken;
	private float damageDefended;
	
	private float piecesLost;
	private float piecesDestroyed;
	
	private int attacking;
	private int defending;
	
	private float apCollected;
	private float apSpent;
	
	private float apMovement;
	private float apAttackRange;
	private float apAttackRate;
	private float apRotate;

	//Just for checking if we're attacking, moving or rotating
	static bool isAttacking = false;
	static bool isMoving = false;
	static bool isRotating = false;

	//FX
	int screenshotID = 0;
	
	//Awake for quick initial setup.
	void Awake()
	{
		//Register listening methods
		Messenger<float, float>.AddListener("current selected location", SelectCurrentLocation);
		Messenger<string>.AddListener("set state", SetState);
		Messenger<string>.AddListener("set overlay", SetOverlay);
		Messenger.AddListener("update overlay", UpdateOverlay);
		Messenger.AddListener("new turn", NewTurn);
		Messenger<string>.AddListener("set input", SetInput);
		Messenger<int, string>.AddListener("transfer captain info", CaptainTransfer);
		Messenger<float, float, int>.AddListener("piece damage", PieceDamage);
		Messenger <string, string>.AddListener("piece destroyed", PieceDestroyed);
		Messenger.AddListener("end game", EndGame);			

		Messenger.AddListener("messengers off", MessengersOff);		
	}
	
	//Removes messages
	void MessengersOff()
	{		
		Messenger<float, float>.RemoveListener("current selected location", SelectCurrentLocation);
		Messenger<string>.RemoveListener("set state", SetState);
		Messenger<string>.RemoveListener("set overlay", SetOverlay);
		Messenger.RemoveListener("update overlay", UpdateOverlay);
		Messenger.RemoveListener("new turn", NewTurn);
		Messenger<string>.RemoveListener("set input", SetInput);

		Messenger<int, string>.RemoveListener("transfer captain info", CaptainTransfer);
		
		Messenger<float, float, int>.RemoveListener("piece damage", PieceDamage);
		Messenger <string, string>.RemoveListener("piece destroyed", PieceDestroyed);
		Messenger.RemoveListener("end game", EndGame);			
		Messenger.RemoveListener("messengers off", MessengersOff);	
	}

	//Initialize the game, use messengers from awake in start
	void Start()
	{
		//If something went wrong, menu opens
		if(!draftMode) 
		{
			Messenger.Broadcast("menu transfer");
		}
		
		if(Screen.fullScreen) {
			screenXFullRes = Screen.width;
			screenYFullRes = Screen.height;
		} else {
			screenXWinRes = Screen.width;
			screenYWinRes = Screen.height;
		}

		Instantiate(bgPrefab);
		Instantiate(guiStatsPrefab, new Vector3(0.05f, 0.95f, 0), Quaternion.identity);	//NDC Coordinates
		Instantiate(guiPlayerHudPrefab, new Vector3(0.95f, 0.95f, 0), Quaternion.identity);	//NDC Coordinates
		
		CaptainSetup();

		//Autostart on some things
		Messenger.Broadcast("piece reset stats");
		
		// playersAlive starts at the full player count and drops by one per destroyed king;
		// CheckAlive treats exactly 1 as game over.
		playersAlive = players;
		
		// Only slots up to the player count become Normal; the rest stay NotUsed, so GameEnd's
		// winner cascade skips empty seats. A count outside 1 to 4 leaves every slot NotUsed.
		switch(players)
		{
			case 1: 				
				p1Status = Status.Normal;
				break;
			case 2: 
				p1Status = Status.Normal;
				p2Status = Status.Normal;
				break;
			case 3:
				p1Status = Status.Normal;
				p2Status = Status.Normal;
				p3Status = Status.Normal;
				break;
			case 4:
				p1Status = Status.Normal;
				p2Status = Status.Normal;
				p3Status = Status.Normal;
				p4Status = Status.Normal;
				break;
		}
		
		// This coroutine only waits and has nothing after the yield, so it does not delay NewRound
		// below; the start delay comes from WaitForInput in NewTurn.
		StartCoroutine(WaitForStart(2));
		
     	// Turn is 0 here, so NewRound's NewTurn moves straight to player 1's turn.
     	NewRound(); //Starts new game/round. Gets things ready for player ones turn
	}
	
	IEnumerator WaitForStart(int seconds)
 	{ 
     	yield return new WaitForSeconds(seconds);
 	}
	void Update()
	{
		if(stateInputOn)
		{
			if(Input.GetButtonDown("Attack"))
			{
				SetState("attack");
			}
			else if(Input.GetButtonDown("Move"))
			{
				SetState("move");
			}
			else if(Input.GetButtonDown("Rotate"))
			{
				SetState("rotate");
			}
			else if(Input.GetButtonDown("Start"))
			{
				NewTurn();
			}
			else if(Input.GetButtonDown("Overlay Toggle"))
			{
				OverlayToggle();	//Just toggles between the four modes			
			}
			else if(Input.GetButtonDown("Available Action"))
			{	
				if(isHighlightActive)
				{
					PieceHighlightOff();
				}
				else
				{
					PieceHighlightOn();
				}
			}
			else if (Input.GetButtonDown("Screenshot"))
			{
				screenshotID++;
				Application.CaptureScreenshot("Kaizer_"+Application.loadedLevelName+"_"+screenshotID.ToString()+".png");
			}
			else if (Input.GetKey(KeyCode.Escape))
			{
				Messenger.Broadcast("menu on");
			}
			else if (Input.GetButtonDown("Help"))
			{
				Messenger.Broadcast("help on");
			}
		}
	}

	void LateUpdate()
	{
	
	}

	//Newround and newturn are used to control shuffling of queue and giving each board piece their points
	void NewRound()
	{
		// Round is incremented before TurnStatsAndReset, so that method counts one finished round
		// from round 2 on.
		round++;
		
		// Resetting turn to 0 must happen before NewTurn, or NewTurn would see turn == players
		// again and call NewRound recursively without end.
		TurnStatsAndReset();
		
		NewTurn();
		
		// The "new round" broadcast is skipped on round 1 and sent only after the first turn of
		// later rounds has been set up.
		if(round == 1)
		{
		}
		else
		{
			Messenger.Broadcast("new round");
		}
	}
	
	void NewTurn()
	{
		// Input is switched off at the start of every turn and comes back only through
		// WaitForInput, so presses during the changeover are ignored.
		SetInput("off");
		// Turns run from 1 to players. For example, with 3 players, pressing Start on turn 3 goes
		// to NewRound, which resets turn to 0 and then opens turn 1 of the next round. Turns of
		// eliminated players are still counted here.
		if(turn < players)	//The turn adds up to players, when turn = players...NewRound
		{
			
			turn++;
			//turn int is sent to broadcast to find the right active piece
			
			if(defaultHighlight)
			{
				isHighlightActive = true;
			}
			else
			{
				isHighlightActive = false;
			}	
			
			// The overlay is forced back to normal every turn, so a Life/Shield/Energy view never
			// carries over to the next player.
			SetOverlay("normal");
						
			// This must come before SetState("move") below, which broadcasts "get current
			// selected" and expects the current player's pieces to be active.
			Messenger<int, int>.Broadcast("find active pieces", round, turn);
			Messenger.Broadcast("kill popup text", MessengerMode.DONT_REQUIRE_LISTENER);	//Removes Move Phase and other bottom menu phases
			Messenger<int, int>.Broadcast("turn info", round, turn); //Sends to turntext which says what round and turn it is
			Messenger.Broadcast("reset grid");
			Messenger.Broadcast("set grid location");
			SetState("move");
			// The very first turn waits 4 seconds before input returns, and every later turn waits
			// 2 seconds.
			if(round == 1 && turn == 1)
			{
				StartCoroutine(WaitForInput(4.0f));			
			}
			else
			{
				StartCoroutine(WaitForInput(2.0f));
			}
		}
		else
		{
			NewRound();
		}
		
	}
	
	IEnumerator WaitForInput(float length)
 	{ 
     	yield return new WaitForSeconds(length);
		SetInput("on");
 	}
	
	void TurnStatsAndReset()
	{
		// Turn is added before it is zeroed, so turnTotal collects the turns of each finished
		// round. On the first call turn is still 0 and adds nothing, and no round has finished.
		turnTotal += turn;
		if(round > 1) roundTotal++;

		apCollectedTotal += apCollected;
		apSpentTotal += apSpent;
		
		apMovementTotal += apMovement;
		apAttackRangeTotal += apAttackRange;
		apAttackRateTotal += apAttackRate;
		apRotateTotal += apRotate;
		
		turn = 0;

		apCollected = 0;
		apSpent = 0;
		
		apMovement = 0;
		apAttackRate = 0;
		apAttackRange = 0;
		apRotate = 0;
	}

	//HIGHLIGHT	
	void PieceHighlightOn()
	{
		isHighlightActive = true;
		Messenger<bool>.Broadcast("piece highlight", isHighlightActive);
	}
	
	//Switches highlight back off
	void PieceHighlightOff()
	{
		isHighlightActive = false;
		Messenger<bool>.Broadcast("piece highlight", isHighlightActive);
	}
	
	void SetState(string stateChange)
	{
		//Toggle action icons
		Messenger<string>.Broadcast("light state", stateChange);
		// Any open state popup is removed before the new state is announced. This call does not
		// require a listener.
		Messenger.Broadcast("popup state destroy", MessengerMode.DONT_REQUIRE_LISTENER);
		Messenger<string>.Broadcast("popup state", stateChange);
		
		//Are you in an overlay?
		switch(overlay)
		{
			case Overlay.Normal:
				// Listeners get both the new action state and the active overlay name, so they can
				// draw the action within the current overlay.
				Messenger<string, string>.Broadcast("state changed", stateChange, "normal");
				break;
			case Overlay.Life:
				Messenger<string, string>.Broadcast("state changed", stateChange, "life");
				break;
			case Overlay.Shield:
				Messenger<string, string>.Broadcast("state changed", stateChange, "shield");
				break;
			case Overlay.Energy:
				Messenger<string, string>.Broadcast("state changed", stateChange, "energy");
				break;
		}
		
		switch(stateChange)
		{
			case "attack":
				state = State.Attack; 
				
				Messenger<string>.Broadcast("gui state", "attack");
				break;
			case "move":
				state = State.Move;
				
				Messenger<string>.Broadcast("gui state", "move");
				break;
			case "rotate": 
				state = State.Rotate;
				
				Messenger<string>.Broadcast("gui state", "rotate");
				break;
			// An unknown string still sends the "light state" and "state changed" broadcasts above
			// but leaves state unchanged.
			default: 
				Debug.LogWarning("State is not correctly set! State string = " + stateChange);
				break;
		}
		
		Messenger.Broadcast("get current selected");
		
		// The piece highlight is only redrawn in the normal overlay; stat overlays repaint the
		// pieces themselves.
		if(isHighlightActive && overlay == Overlay.Normal)
		{
			Messenger<bool>.Broadcast("piece highlight", isHighlightActive);
		}
	}
	
	void SelectCurrentLocation(float xSelectedLoc, float zSelectedLoc)
	{
		string stateType = string.Empty;
		//Gets state to see what action to send
		if(state == State.Attack)
		{
			stateType = "attack";
		}
		else if(state == State.Move)
		{
			stateType = "move";
		}
		else if(state == State.Rotate)
		{
			stateType = "rotate";
		}
		else
		{
			Debug.LogError("Wierd state in GameManager");
		}
		
		
		// Every board click is turned into a state-tagged "select location" broadcast. Pieces
		// never read State directly from this path.
		Messenger<float, float, string>.Broadcast("select location", xSelectedLoc, zSelectedLoc, stateType);
	}
	
	/// <summary>
	/// SETS OVERLAY
	/// Determines how outlying elements are conveyed in relation to the overlay state
	/// </summary>
	/// <param name="overlayType">Normal, Life, Shield, Energy</param>
	void SetOverlay(string overlayType)
	{
		// Asking for the overlay that is already on toggles it off and goes back to normal. Asking
		// for "normal" twice simply reapplies it.
		if(overlayType == "life" && overlay == Overlay.Life ||
		   overlayType == "shield" && overlay == Overlay.Shield ||
		   overlayType == "energy" && overlay == Overlay.Energy)
		{
			SetOverlay("normal");
		} 
		else
		{
			switch(overlayType)
			{
				case "normal":
					overlay = Overlay.Normal;	//Sets enum for the manager
					Messenger<string>.Broadcast("overlay update", "normal");
					// Coming back to normal has to repaint the highlight, because the stat overlay
					// replaced the piece colours.
					if(isHighlightActive)
					{
						Messenger<bool>.Broadcast("piece highlight", isHighlightActive);
					}
					break;
				
				case "life":
					overlay = Overlay.Life;	//Sets enum for the manager
					Messenger<string>.Broadcast("overlay update", "life");
					break;
				
				case "shield":
					overlay = Overlay.Shield;	//Sets enum for the manager
					Messenger<string>.Broadcast("overlay update", "shield");
					break;
				case "energy":
					overlay = Overlay.Energy;	//Sets enum for the manager
					Messenger<string>.Broadcast("overlay update", "energy");
					break;
				default:
					Debug.LogError("Wrong arg in SetOverlay inside GameManager. Arg = " + overlayType);
					// An unknown overlay name falls back to life after logging the error.
					SetOverlay("life");
					break;
			}
		} 
	}
	
	//Toggles between normal, life, shield and energy
	void OverlayToggle()
	{
		switch(overlay)
		{
			case Overlay.Normal:
				SetOverlay("life");
				break;
			case Overlay.Life:
				SetOverlay("shield");
				break;
			case Overlay.Shield:
				SetOverlay("energy");
				break;
			case Overlay.Energy:
				SetOverlay("normal");
				break;
			default:
				Debug.LogError("GameManager.cs doesn't know what's going on with OverlayToggle");
				break;
		}
	}
	
	/// <summary>
	/// This only repaints a stat overlay, for example after stats change. In the normal overlay it
	/// does nothing.
	/// </summary>
	void UpdateOverlay()
	{
		switch(overlay)
		{
			case Overlay.Normal:
				//Do nothing
				break;
				
			case Overlay.Life:
				Messenger<string>.Broadcast("overlay update", "life");
				break;
				
			case Overlay.Shield:
				Messenger<string>.Broadcast("overlay update", "shield");
				break;
			
			case Overlay.Energy:
				Messenger<string>.Broadcast("overlay update", "energy");
				break;				
		}
	}
	
	/// <summary>
	/// Update reads this field every frame, so no hotkey works while it is false.
	/// </summary>
	bool stateInputOn = true;	//What the default/user has set input to
	
	//Sets input when new turn begins or when a gui opens (false pauses game, shows gui)
	void SetInput(string param)
	{
		switch(param)
		{
			case "on":
				stateInputOn = true;
				Messenger.Broadcast("mouse on");
				Messenger.Broadcast("turn on input");
				Screen.showCursor = true;
				break;
			// "mouse off" hides the cursor but keeps the keyboard hotkeys active, unlike "gui off"
			// and "off".
			case "mouse off":
				Screen.showCursor = false;
				stateInputOn = true;
				Messenger.Broadcast("mouse off");
				break;
			case "gui off":		//Turn off game, gui goes on
				Screen.showCursor = false;
				stateInputOn = false;
				Messenger.Broadcast("mouse off");
				Messenger.Broadcast("turn off input");
				break;
			case "off":
				Screen.showCursor = false;
				stateInputOn = false;
				Messenger.Broadcast("mouse off");
				Messenger.Broadcast("turn off input");
				break;
			// Any unrecognised value acts like "off", so a typo locks input until "on" is sent.
			default:
				Screen.showCursor = false;
				stateInputOn = false;
				Messenger.Broadcast("mouse off");
				Messenger.Broadcast("turn off input");
				break;
		}
	}
	
	//Put captains in player spots
	void CaptainTransfer(int player, string captain)
	{
		// Player numbers outside 1 to 4 are ignored silently, and that seat keeps the captain
		// "none".
		switch(player)
		{
			case 1:
				captainP1 = captain;
				break;
			case 2:
				captainP2 = captain;
				break;
			case 3:
				captainP3 = captain;
				break;
			case 4:
				captainP4 = captain;
				break;
		}
	}
	
	void CaptainSetup()
	{
		// Only the player 1 and player 2 captains are shown in the versus announcement.
		CaptainAnnouncement();
		
		// All four seats are broadcast even when fewer players take part; unused seats send
		// "none".
		Messenger<string, string>.Broadcast("captain setup", "player1", captainP1);
		Messenger<string, string>.Broadcast("captain setup", "player2", captainP2);
		Messenger<string, string>.Broadcast("captain setup", "player3", captainP3);
		Messenger<string, string>.Broadcast("captain setup", "player4", captainP4);
	}
	
	void CaptainAnnouncement()
	{
		Messenger<string, string>.Broadcast("captain vs announcement", captainP1, captainP2);
	}

	/// <summary>
	/// PIECE DAMAGE
	/// Plays the attack FX of the current player's captain at the damaged location
	/// </summary>
	/// <param name="xloc">X Pos.</param>
	/// <param name="zloc">Z Pos.</param>
	/// <param name="damage">Damage.</param>
	void PieceDamage(float xloc, float zloc, int damage)
	{
		//FX for captain attack
		switch(turn)
		{
			case 1:
				CaptainAttackFX(captainP1, xloc, zloc);
				break;
			case 2: 
				CaptainAttackFX(captainP2, xloc, zloc);
				break;
			case 3: 
				CaptainAttackFX(captainP3, xloc, zloc);
				break;
			case 4: 
				CaptainAttackFX(captainP4, xloc, zloc);
				break;
			default: 
				Debug.LogError("No such turn, can't find current captain, for PieceDamage. -GameManager.");
				break;
		}
		
	}

	void CaptainAttackFX(string captain, float xloc, float zloc)
	{
		if(doCaptainAttackAnimations)
		{
			//Default Height of GFX, prefab has particles on plane at 0
			float yHeight = 0.1f;
			
			Vector3 movePosition = new Vector3(xloc, yHeight, zloc);
		
			switch(captain)
			{
				case "ko": 
					Instantiate(koAttackPrefab, movePosition, Quaternion.identity);
					break;
				case "adira": 
					Instantiate(adiraAttackPrefab, movePosition, Quaternion.identity);
					break;
				case "sorenson": 
					Instantiate(sorensonAttackPrefab, movePosition, Quaternion.identity);
					break;
				case "ramik": 
					Instantiate(ramikAttackPrefab, movePosition, Quaternion.identity);					
					break;
				case "xiel":
					Instantiate(xielAttackPrefab, movePosition, Quaternion.identity);					
					break;
				case "godwin": 
					Instantiate(godwinAttackPrefab, movePosition, Quaternion.identity);
					break;
				case "fenton": 
					Instantiate(fentonAttackPrefab, movePosition, Quaternion.identity);
					break;
				case "eam": 
					Instantiate(eamAttackPrefab, movePosition, Quaternion.identity);
					break;
				case "idichi": 
					Instantiate(idichiAttackPrefab, movePosition, Quaternion.identity);
					break;
				case "vonell":
					Instantiate(koAttackPrefab, movePosition, Quaternion.identity);					
					break;
				case "lonhiem":
					Instantiate(lonhiemAttackPrefab, movePosition, Quaternion.identity);					
					break;
				case "piro":
					Instantiate(piroAttackPrefab, movePosition, Quaternion.identity);					
					break;
				// "player" and "none" both mean no captain, so no effect is played and no error is
				// logged.
				case "player":
					//No captain used, no FX
					break;
				case "none":
					//No captain used, no FX
					break;
				default:
					Debug.LogError("No such captain for attack fx in CaptainAttackFX. -GameManger");
					break;
			}
		}
	}
	
	//Pieces destroyed; losing the king removes the player
	void PieceDestroyed(string playerPieceDestroyed, string pieceType)
	{
		// Only losing a king removes a player. Every other piece loss just checks the alive count
		// again.
		if(pieceType == "king")
		{	
			switch(playerPieceDestroyed)
			{
				case "player1":
					p1Status = Status.KingDestroyed;
					break;
				case "player2":
					p2Status = Status.KingDestroyed;
					break;
				case "player3":
					p3Status = Status.KingDestroyed;
					break;
				case "player4":
					p4Status = Status.KingDestroyed;
					break;
				default:
					Debug.LogError("Wrong player type in KingDestoyed. Player = " + playerPieceDestroyed);
					break;
			}
			
			// The player's remaining pieces are removed when its king falls. playersAlive drops
			// once per call, so destroying the same player's king twice would count twice.
			Messenger<string>.Broadcast("remove player pieces", playerPieceDestroyed);
			
			playersAlive--;
		}
		
		CheckAlive();
	}
	
	void CheckAlive()
	{
		// Exactly one survivor ends the game. In a one-player game the first call ends it at once,
		// because playersAlive starts at 1.
		if(playersAlive == 1) //Game Over
		{
			GameEnd();
		}
		else if(playersAlive <= 0)
		{
			Debug.LogError("Too few players still alive. PlayersAlive = " + playersAlive);
		}

	}
	
	void GameEnd()
	{
		//Stop Time
		Messenger.Broadcast("timer stop");	//Stop Time
		
		//Turn off input
		SetInput("off");
		
		//But allow player to use mouse for menus
		Screen.showCursor = true;
		
		//Move bg to front
		Messenger<string>.Broadcast("popup background", "end");	
		
		//Show text about who won
		if(p1Status == Status.Normal)
		{
			//Send text, victory...just cascade down the line
			Messenger<string, string>.Broadcast("popup announcement", "Player 1 Victory", "end");
		}
		else if(p2Status == Status.Normal)
		{
			Messenger<string, string>.Broadcast("popup announcement", "Player 2 Victory", "end");
		}
		else if(p3Status == Status.Normal)
		{
			Messenger<string, string>.Broadcast("popup announcement", "Player 3 Victory", "end");
		}
		else if(p4Status == Status.Normal)
		{
			Messenger<string, string>.Broadcast("popup announcement", "Player 4 Victory", "end");
		}
		else
		{
			Debug.LogError("I don't understand who won the game, GameManager.cs.");
		}
	}
	
	void EndGame()
	{
		Messenger.Broadcast("kill popup text", MessengerMode.DONT_REQUIRE_LISTENER);
		
		
		// All listeners are removed before the level loads, so the next scene's GameManager does
		// not register the same handlers twice.
		Messenger.Broadcast("messengers off");
		
		//Changes to the menu level
		Application.LoadLevel(0);
	}
}
