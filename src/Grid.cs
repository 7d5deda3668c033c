/*
 * Drives one tile of a board whose tiles all run this component and exchange data with pieces, GUI
 * and managers through string-keyed Messenger broadcasts. Most handlers hear every broadcast and
 * act only when the x/z coordinates sent match the tile's own, cached by SetLocation. Broadcast
 * handlers such as GridAttackSelect mark tiles as targets with a level, and a click, routed by
 * GameManager.state, either makes this tile the acting one through SelectGrid or fires the flagged
 * attack, move or rotate and clears the board. The flags and isSelected choose texture offsets at
 * rest and on hover. Destructable tiles also keep a hit-point pool per size and may drop a powerup
 * when destroyed.
 */
using UnityEngine;

public class Grid : MonoBehaviour
{
	
	//grid state flags
	protected bool isSelected, isAttack1, isAttack2, isAttack3, isAttack4;
	/// <summary>
	/// Target flags carry a level (attack 1-4, move 1-3, rotate 1-2) set by the matching select
	/// handler. TurnOffStates clears them all together, and the hover and click handlers read them
	/// in a fixed priority order, so only the first set flag in that order takes effect.
	/// </summary>
	protected bool isMove1, isMove2, isMove3;
	protected bool isRotate1, isRotate2;
	
	//location of this grid
	protected float xGridLoc, zGridLoc;
	
	//basic grid settings
	private float gridHeight, gridEndHeight, gridDestHeight;
	/// <summary>
	/// Set only by SetOccupied and cleared only by ResetOccupied; a click broadcasts "find
	/// occupied" before the click handlers read this.
	/// </summary>
	public bool isOccupied;
	/// <summary>
	/// isGridEnd and isDestructable pick the tile's height in Start, its material in
	/// DeselectGridManual and the first branch of both hover methods; grid ends are never made
	/// attack or move targets.
	/// </summary>
	public bool isGridEnd, isGridRandom, isGridMoving;
	public bool isDestructable;
	/// <summary>
	/// Expected to be 1-4, choosing which life pair, material, texture offsets and drop chance
	/// apply; any other value logs an error in InfoUpdate and is skipped by the other switches.
	/// </summary>
	public int destructableSize;
	/// <summary>
	/// destructType is matched against "Asteroids" and "Planetoid" to pick hit and destroy sounds,
	/// and any other value plays nothing; gridInfo is passed unchanged to the stats panel.
	/// </summary>
	public string destructType, destructClass, gridInfo;
	
	//occupied settings
	protected string gridOwner;
	
	//destructable destructableSettings
	private int life1Max = 25;
	/// <summary>
	/// Only the pair matching destructableSize is used. Each Current starts equal to its Max, and
	/// only GridDamage lowers it, with no clamp at zero, so the killing hit can leave it below
	/// zero.
	/// </summary>
	private int life1Current = 25;
	private int life2Max = 50;
	private int life2Current = 50;
	private int life3Max = 100;
	private int life3Current = 100;
	private int life4Max = 200;
	private int life4Current = 200;

	//grid states
	private bool isPowerup, isHighlight;
	/// <summary>
	/// Only acceptMouse is initialized here; acceptInput starts false, so clicks and hovers do
	/// nothing until a "mouse on" broadcast. acceptMouse drops to false while the pointer is over
	/// the GUI.
	/// </summary>
	private bool acceptInput, acceptMouse = true;

	/// <summary>
	/// Refreshed from gm.turn by GetCurrentPlayer and compared with gridOwner to tell whether an
	/// attack targets the current player's own tile.
	/// </summary>
	protected string currentPlayer;

	//game reference
	private GameManager gm;
	/// <summary>
	/// Board settings read from the manager object: heights, materials, the grid list, the powerup
	/// prefab and the selfAttack and usePowerups switches.
	/// </summary>
	private BoardManager bm;
	private SoundManager sm;
	
	/// <summary>
	/// Copied from bm in Start; when true, SelectGridAttack lets a player attack tiles whose owner
	/// matches the current player.
	/// </summary>
	private bool selfAttack;
	
	//global vecotr2's for tex offsets
	private Vector2 baseTexOffset = new Vector2(0f, .5f);
	/// <summary>
	/// Each offset is assigned to the material's mainTextureOffset to show a different region of
	/// the tile texture; the names give the tile kind and flag level they go with. Attack levels 3
	/// and 4 are drawn with the level-2 offsets in both the select and the hover code.
	/// </summary>
	private Vector2 endTexOffset = new Vector2(.125f, .5f);
	private Vector2 endHoverTexOffset = new Vector2(.25f, .5f);
	private Vector2 activeOffTexOffset = new Vector2(.375f, .5f);
	private Vector2 attack0TexOffset = new Vector2(.375f, .875f);
	private Vector2 attack1TexOffset = new Vector2(0f, .875f);
	private Vector2 attack2TexOffset = new Vector2(.125f, .875f);
	private Vector2 attack3TexOffset = new Vector2(.25f, .875f);
	private Vector2 move0TexOffset = new Vector2(.375f, .75f);
	private Vector2 move1TexOffset = new Vector2(0f, .75f);
	private Vector2 move2TexOffset = new Vector2(.125f, .75f);
	private Vector2 move3TexOffset = new Vector2(.25f, .75f);
	private Vector2 rotate0TexOffset = new Vector2(.375f, .625f);
	private Vector2 rotate1TexOffset = new Vector2(0f, .625f);
	private Vector2 rotate2TexOffset = new Vector2(.125f, .625f);
	private Vector2 rotate3TexOffset = new Vector2(.25f, .625f);
	private Vector2 activeHoverTexOffset = new Vector2(.375f, .375f);
	private Vector2 cost1HoverTexOffset = new Vector2(0f, .375f);
	private Vector2 cost2HoverTexOffset = new Vector2(.125f, .375f);
	private Vector2 cost3HoverTexOffset = new Vector2(.25f, .375f);
	private Vector2 dest1TexOffset = new Vector2(.5f, .375f);
	private Vector2 dest2TexOffset = new Vector2(.625f, .375f);
	private Vector2 dest3TexOffset = new Vector2(.75f, .375f);
	private Vector2 dest4TexOffset = new Vector2(.875f, .375f);
	private Vector2 dest1Attack1TexOffset = new Vector2(.5f, .875f);
	private Vector2 dest1Attack2TexOffset = new Vector2(.5f, .75f);
	private Vector2 dest2Attack1TexOffset = new Vector2(.625f, .875f);
	private Vector2 dest2Attack2TexOffset = new Vector2(.625f, .75f);
	private Vector2 dest3Attack1TexOffset = new Vector2(.75f, .875f);
	private Vector2 dest3Attack2TexOffset = new Vector2(.75f, .75f);
	private Vector2 dest4Attack1TexOffset = new Vector2(.875f, .875f);
	private Vector2 dest4Attack2TexOffset = new Vector2(.875f, .75f);
	private Vector2 dest1Rotate1TexOffset = new Vector2(.5f, .625f);
	private Vector2 dest1Rotate2TexOffset = new Vector2(.5f, .5f);
	private Vector2 dest2Rotate1TexOffset = new Vector2(.625f, .625f);
	private Vector2 dest2Rotate2TexOffset = new Vector2(.625f, .5f);
	private Vector2 dest3Rotate1TexOffset = new Vector2(.75f, .625f);
	private Vector2 dest3Rotate2TexOffset = new Vector2(.75f, .5f);
	private Vector2 dest4Rotate1TexOffset = new Vector2(.875f, .625f);
	private Vector2 dest4Rotate2TexOffset = new Vector2(.875f, .5f);
	private Vector2 dest1Hover1TexOffset = new Vector2(.5f, .25f);
	private Vector2 dest2Hover1TexOffset = new Vector2(.625f, .25f);
	private Vector2 dest3Hover1TexOffset = new Vector2(.75f, .25f);
	private Vector2 dest4Hover1TexOffset = new Vector2(.875f, .25f);
	private Vector2 dest1Hover2TexOffset = new Vector2(.5f, .125f);
	private Vector2 dest2Hover2TexOffset = new Vector2(.625f, .125f);
	private Vector2 dest3Hover2TexOffset = new Vector2(.75f, .125f);
	private Vector2 dest4Hover2TexOffset = new Vector2(.875f, .125f);

	
	void Awake()
	{
		// Every handler registered here has a matching removal in MessengersOff with the same
		// message name and type arguments; keep both lists in step when adding one.
		Messenger.AddListener("set grid location", SetLocation);
		Messenger.AddListener("reset occupied", ResetOccupied);
		Messenger.AddListener("reset grid", Reset);
		Messenger.AddListener("deselect grid", DeselectGrid);
		Messenger<int, float, float>.AddListener("grid attack select", GridAttackSelect);
		Messenger<int, float, float>.AddListener("grid move select", GridMoveSelect);
		Messenger<int, float, float>.AddListener("grid rotate select", GridRotateSelect);
		Messenger<float, float, string>.AddListener("piece location", SetOccupied);
		Messenger<float, float, string>.AddListener("select location", SelectLocation);
		Messenger.AddListener("hover grid off", HoverGridOff);
		Messenger.AddListener("mouse off", InputOff);
		Messenger.AddListener("mouse on", InputOn);
		Messenger<int, int>.AddListener("turn info", GridNewTurn);
		Messenger<float, float>.AddListener("powerup on", PowerupOn);
		Messenger<float, float>.AddListener("powerup off", PowerupOff);
		Messenger.AddListener("gui mouse enter", GUIMouseEnter);
		Messenger.AddListener("gui mouse exit", GUIMouseExit);
		Messenger<float, float, int>.AddListener("grid damage", GridDamage);
		Messenger<float, float>.AddListener("destroy grid at", DestroyAt);
		Messenger.AddListener("messengers off", MessengersOff);
			
		// All three managers must be components on the single object tagged "manager"; each lookup
		// repeats FindGameObjectWithTag and casts the string-based GetComponent result.
		gm = (GameManager)GameObject.FindGameObjectWithTag("manager").GetComponent("GameManager");
		bm = (BoardManager)GameObject.FindGameObjectWithTag("manager").GetComponent("BoardManager");
		sm = (SoundManager)GameObject.FindGameObjectWithTag("manager").GetComponent("SoundManager");
	}
	
	/// <summary>
	/// Unhooks every listener added in Awake, this one included, so a single "messengers off"
	/// broadcast detaches all tiles; DestroyAt also calls it for one tile just before destroying
	/// that tile.
	/// </summary>
	void MessengersOff()
	{
		Messenger.RemoveListener("set grid location", SetLocation);
		Messenger.RemoveListener("reset occupied", ResetOccupied);
		Messenger.RemoveListener("reset grid", Reset);
		Messenger.RemoveListener("deselect grid", DeselectGrid);
		Messenger<int, float, float>.RemoveListener("grid attack select", GridAttackSelect);
		Messenger<int, float, float>.RemoveListener("grid move select", GridMoveSelect);
		Messenger<int, float, float>.RemoveListener("grid rotate select", GridRotateSelect);
		Messenger<float, float, string>.RemoveListener("piece location", SetOccupied);
		Messenger<float, float, string>.RemoveListener("select location", SelectLocation);
		Messenger.RemoveListener("hover grid off", HoverGridOff);
		Messenger.RemoveListener("mouse off", InputOff);
		Messenger.RemoveListener("mouse on", InputOn);
		Messenger<int, int>.RemoveListener("turn info", GridNewTurn);
		Messenger<float, float>.RemoveListener("powerup on", PowerupOn);
		Messenger<float, float>.RemoveListener("powerup off", PowerupOff);
		Messenger.RemoveListener("gui mouse enter", GUIMouseEnter);
		Messenger.RemoveListener("gui mouse exit", GUIMouseExit);
		Messenger<float, float, int>.RemoveListener("grid damage", GridDamage);
		Messenger<float, float>.RemoveListener("destroy grid at", DestroyAt);
		Messenger.RemoveListener("messengers off", MessengersOff);
	}

	void Start()
	{
		// Heights and selfAttack come from bm here, so bm must already hold its final values when
		// this Start runs.
		gridHeight = bm.gridHeight;
		gridEndHeight = bm.gridEndHeight;
		gridDestHeight = bm.gridDestHeight;
		selfAttack = bm.selfAttack;
		
		// Only the y scale differs by tile kind; z is set from x, so the footprint stays square
		// whatever z scale the object had.
		if(isGridEnd)
			gameObject.transform.localScale = new Vector3(transform.localScale.x, gridEndHeight, transform.localScale.x);
		else if(isDestructable)
			gameObject.transform.localScale = new Vector3(transform.localScale.x, gridDestHeight, transform.localScale.x);
		else
			gameObject.transform.localScale = new Vector3(transform.localScale.x, gridHeight, transform.localScale.x);
		
		gameObject.transform.position = new Vector3(gameObject.transform.position.x, -.05f, gameObject.transform.position.z);
		
		// Applies the base material for the tile kind, which relies on isGridEnd, isDestructable
		// and destructableSize being set before Start.
		DeselectGridManual();
	}
	
	void OnMouseDown()
	{

		// acceptInput is the game-wide switch from "mouse on"/"mouse off", and acceptMouse is
		// false while the pointer is over GUI, so a click through a panel is ignored.
		if(acceptInput && acceptMouse)
		{
			if(!Application.isPlaying)
				return;
			
			// Asks for occupancy to be re-sent before the state handlers below read isOccupied.
			Messenger.Broadcast("find occupied");
			
			// Any state other than Attack, Move or Rotate leaves the click unhandled.
			if(GameManager.state == GameManager.State.Attack)
				SelectGridAttack();
			else if(GameManager.state == GameManager.State.Move)
				SelectGridMove();
			else if(GameManager.state == GameManager.State.Rotate)
				SelectGridRotate();
		}
	}
	
	void OnMouseEnter()
	{
		if(acceptInput && acceptMouse)
		{
			if(!Application.isPlaying)
				return;
			
			// Clears the state text, then highlights the tile and fills the stats panel for
			// whatever is on it.
			Messenger.Broadcast("gui state text off");
			HoverGridOn();
			InfoUpdate();
		}
	}
	
	void OnMouseExit()
	{
		// Unlike enter and click, exit ignores acceptMouse, so a tile whose hover began before the
		// pointer moved onto the GUI still gets its texture restored.
		if(acceptInput)
			HoverGridOff();
	}
	
	void InputOn()
	{
		acceptInput = true;
	}
	
	void InputOff()
	{
		acceptInput = false;
	}
	
	void GUIMouseEnter()
	{
		acceptMouse = false;
	}
	
	void GUIMouseExit()
	{
		acceptMouse = true;
	}
	
	/// <summary>
	/// Fills the stats panel from one of three sources, checked in order: the destructable's own
	/// data and HP, the powerup at this location, or the piece at this location.
	/// </summary>
	void InfoUpdate()
	{
		Messenger.Broadcast("gui stats clear");
		
		if(isDestructable)
		{
			Messenger.Broadcast("gui stats off"); //turns off derelict player text
			// The tile's GameObject tag is sent as the owner shown in the panel.
			Messenger<string>.Broadcast("gui stats player", tag);
			Messenger<string, string>.Broadcast("gui stats ship", destructClass, destructType);
			Messenger<string>.Broadcast("stats info custom", gridInfo);
			
			//broadcast right HP
			switch (destructableSize)
			{
			case 1:
				Messenger<int, int>.Broadcast("gui stats hp", life1Current, life1Max);
				break;
			case 2:
				Messenger<int, int>.Broadcast("gui stats hp", life2Current, life2Max);
				break;
			case 3:
				Messenger<int, int>.Broadcast("gui stats hp", life3Current, life3Max);
				break;
			case 4:
				Messenger<int, int>.Broadcast("gui stats hp", life4Current, life4Max);
				break;
			default:
				Debug.LogError("Destructable is wrong size in InfoUpdate. - Grid");
				break;
			}
		}
		else if(isPowerup)
			Messenger<float, float>.Broadcast("powerup info", xGridLoc, zGridLoc);
		else
		{
			Messenger.Broadcast("find occupied"); //set isOccupied information
			Messenger<float, float>.Broadcast("piece info update", xGridLoc, zGridLoc);
		}
		
	}
	
	/// <summary>
	/// Runs on every tile for each "turn info" broadcast. Except on round 1 turn 1, it clears this
	/// tile's selection and, on grid ends and destructables, fades from the new player's color back
	/// to the tile's own color over 3 seconds.
	/// </summary>
	void GridNewTurn(int round, int turn)
	{
		//special case for starting turn
		if(round == 1 && turn == 1)
		{
			//no color fade for starting turn
		}
		else
		{
			float colorFadeTime = 3f;
			iTween.EasingType easingType = iTween.EasingType.linear;
			
			DeselectGridManual();
			
			//change the colors of grid-ends and destructables
			if(isGridEnd || isDestructable)
			{
				switch (turn)
				{
				case 1:
					// colorFrom tweens from the given player color to the current color, with
					// DeselectGridManual named to run when the fade ends so the material is reset
					// afterwards. A turn value outside 1-4 skips the fade.
					iTween.colorFrom(gameObject, colorFadeTime, null, gm.player1Color, easingType, "DeselectGridManual", null);
					break;
				case 2:
					iTween.colorFrom(gameObject, colorFadeTime, null, gm.player2Color, easingType, "DeselectGridManual", null);
					break;
				case 3:
					iTween.colorFrom(gameObject, colorFadeTime, null, gm.player3Color, easingType, "DeselectGridManual", null);
					break;
				case 4:
					iTween.colorFrom(gameObject, colorFadeTime, null, gm.player4Color, easingType, "DeselectGridManual", null);
					break;
				}
			}
			
		}
		
	}
	
	void SetLocation()
	{
		// Caches the world position used by every coordinate match. Until "set grid location" is
		// broadcast both values are 0, so the tile would answer messages aimed at (0, 0); if the
		// tile moves, it needs another broadcast.
		xGridLoc = gameObject.transform.position.x;
		zGridLoc = gameObject.transform.position.z;
	}
	
	void SelectLocation(float xSelectLoc, float zSelectLoc, string state)
	{
		
		// Coordinates are compared with exact float equality, so the sender must use the same
		// position values this tile cached. Grid ends never become the acting tile this way, and
		// unknown state strings are ignored.
		if(xGridLoc == xSelectLoc && zSelectLoc == zGridLoc && !isGridEnd)
		{
			switch (state)
			{
			case "attack":
				SelectGrid("attack");
				break;
			case "move":
				SelectGrid("move");
				break;
			case "rotate":
				SelectGrid("rotate");
				break;
			default:
				break;
			}
		}
	}
	
	void SelectGridAttack()
	{

		// A second click on the acting tile, which is selected with no attack flag as
		// GridAttackSelect leaves it for type 0, cancels the selection on the whole board.
		if(isSelected && !isAttack1 && !isAttack2 && !isAttack3 &&!isAttack4)
			DeselectGrid();
		else if(isAttack1 && (isOccupied || isDestructable))
		{
			// Flags are checked from level 1 up, so only the first set one counts. A matching
			// owner means the target is the current player's own tile; that attack is refused with
			// a "popup ally" broadcast unless bm.selfAttack allows it. A flagged tile that is
			// neither occupied nor destructable falls through to SelectGrid below.
			bool isSelfAttack = (currentPlayer == gridOwner);
			
			if(!isSelfAttack || selfAttack)
				GridAttack(1);
			else
			{
				DeselectGrid();
				Messenger<float, float>.Broadcast("popup ally", xGridLoc, zGridLoc);
			}
				
		}
		else if(isAttack2 && (isOccupied || isDestructable))
		{
			bool isSelfAttack = (currentPlayer == gridOwner);
			
			if(!isSelfAttack || selfAttack)
				GridAttack(2);
			else
			{
				DeselectGrid();
				Messenger<float, float>.Broadcast("popup ally", xGridLoc, zGridLoc);
			}
		}
		else if(isAttack3 && (isOccupied || isDestructable))
		{
			bool isSelfAttack = (currentPlayer == gridOwner);
			
			if(!isSelfAttack || selfAttack)
				GridAttack(3);
			else
			{
				DeselectGrid();
				Messenger<float, float>.Broadcast("popup ally", xGridLoc, zGridLoc);
			}
		}
		else if(isAttack4 && (isOccupied || isDestructable))
		{
			bool isSelfAttack = (currentPlayer == gridOwner);
			
			if(!isSelfAttack || selfAttack)
				GridAttack(4);
			else
			{
				DeselectGrid();
				Messenger<float, float>.Broadcast("popup ally", xGridLoc, zGridLoc);
			}
		}
		else
		{
			// Any other click makes this tile the acting one for an attack.
			SelectGrid("attack");
		}
		
	}
	
	void SelectGridMove()
	{
		// Toggle-off applies only to ordinary tiles; a selected grid end or destructable with no
		// move flag falls through to SelectGrid("move") instead.
		if(isSelected && !isMove1 && !isMove2 && !isMove3 && !isGridEnd && !isDestructable)
			DeselectGrid();
		else if(isMove1)
		{
			// Only empty tiles accept a move; an occupied target clears the board and shows "popup
			// occupied" instead.
			if(!isOccupied)
				GridMove(1);
			else
			{
				DeselectGrid();
				Messenger<float, float>.Broadcast("popup occupied", xGridLoc, zGridLoc);
			}
		}
		else if(isMove2)
		{
			if(!isOccupied)
				GridMove(2);
			else
			{
				DeselectGrid();
				Messenger<float, float>.Broadcast("popup occupied", xGridLoc, zGridLoc);
			}
		}
		else if(isMove3)
		{
			if(!isOccupied)
				GridMove(3);
			else
			{
				DeselectGrid();
				Messenger<float, float>.Broadcast("popup occupied", xGridLoc, zGridLoc);
			}
		}
		else
		{
			SelectGrid("move");
		}
	}
	
	void SelectGridRotate()
	{
		// Unlike attack and move, a rotate flag fires with no occupancy or owner check.
		if(isSelected && !isRotate1 && !isRotate2 && !isGridEnd && !isDestructable)
			DeselectGrid();
		else if(isRotate1)
			GridRotate(1);
		else if(isRotate2)
			GridRotate(2);
		else
		{
			SelectGrid("rotate");
		}
	}
	
	void SelectGrid(string type)
	{
		// Clearing every tile first keeps one acting tile and one set of targets at a time; the
		// broadcasts that follow send this tile's location to the pieces.
		DeselectGrid();
		
		if(isOccupied)
		{
			// Written after DeselectGrid has reset the material, so it marks an occupied acting
			// tile.
			gameObject.renderer.material.mainTextureOffset = activeOffTexOffset;
		}
		
		switch (type)
		{
		case "attack":
			Messenger<float, float>.Broadcast("piece attack select", xGridLoc, zGridLoc);
			Messenger<float, float>.Broadcast("piece selection on", xGridLoc, zGridLoc);
			break;
		case "move":
			Messenger<float, float>.Broadcast("piece movement select", xGridLoc, zGridLoc);
			Messenger<float, float>.Broadcast("piece selection on", xGridLoc, zGridLoc);
			break;
		case "rotate":
			Messenger<float, float>.Broadcast("piece rotate select", xGridLoc, zGridLoc);
			Messenger<float, float>.Broadcast("piece selection on", xGridLoc, zGridLoc);
			break;
		default:
			break;
		}
		
	}
	
	/// <summary>
	/// Chooses a hover texture in priority order: grid end, destructable, powerup, then attack,
	/// move and rotate flags, then a plain tile. Most flagged branches also broadcast "popup cost"
	/// with the level name, and attack branches add "popup damage". On ordinary tiles the cost
	/// texture steps from cost1 to cost3 with the level, and attack levels 2-4 all use cost2.
	/// </summary>
	void HoverGridOn()
	{
		if(isGridEnd)
		{
			if(isRotate1)
			{
				gameObject.renderer.material.mainTextureOffset = cost1HoverTexOffset;
				Messenger<string, float, float>.Broadcast("popup cost", "rotate1", xGridLoc, zGridLoc);
			}
			else if(isRotate2)
			{
				gameObject.renderer.material.mainTextureOffset = cost2HoverTexOffset;
				Messenger<string, float, float>.Broadcast("popup cost", "rotate2", xGridLoc, zGridLoc);
			}
			else
				gameObject.renderer.material.mainTextureOffset = endHoverTexOffset;
		}
		else if(isDestructable)
		{
			// On destructables, rotate 1, attack 1 and the unflagged case use the Hover1 offsets,
			// and every higher level uses Hover2. A size outside 1-4 keeps the current texture but
			// still sends the popups.
			if(isRotate1)
			{
				switch (destructableSize)
				{
				case 1:
					gameObject.renderer.material.mainTextureOffset = dest1Hover1TexOffset;
					break;
				case 2:
					gameObject.renderer.material.mainTextureOffset = dest2Hover1TexOffset;
					break;
				case 3:
					gameObject.renderer.material.mainTextureOffset = dest3Hover1TexOffset;
					break;
				case 4:
					gameObject.renderer.material.mainTextureOffset = dest4Hover1TexOffset;
					break;
				}
				Messenger<string, float, float>.Broadcast("popup cost", "rotate1", xGridLoc, zGridLoc);
			}
			else if(isRotate2)
			{
				switch (destructableSize)
				{
				case 1:
					gameObject.renderer.material.mainTextureOffset = dest1Hover2TexOffset;
					break;
				case 2:
					gameObject.renderer.material.mainTextureOffset = dest2Hover2TexOffset;
					break;
				case 3:
					gameObject.renderer.material.mainTextureOffset = dest3Hover2TexOffset;
					break;
				case 4:
					gameObject.renderer.material.mainTextureOffset = dest4Hover2TexOffset;
					break;
				}
				Messenger<string, float, float>.Broadcast("popup cost", "rotate2", xGridLoc, zGridLoc);
			}
			else if(isAttack1)
			{
				switch (destructableSize)
				{
				case 1:
					gameObject.renderer.material.mainTextureOffset = dest1Hover1TexOffset;
					break;
				case 2:
					gameObject.renderer.material.mainTextureOffset = dest2Hover1TexOffset;
					break;
				case 3:
					gameObject.renderer.material.mainTextureOffset = dest3Hover1TexOffset;
					break;
				case 4:
					gameObject.renderer.material.mainTextureOffset = dest4Hover1TexOffset;
					break;
				}
				Messenger<string, float, float>.Broadcast("popup cost", "attack1", xGridLoc, zGridLoc);
				Messenger<float, float>.Broadcast("popup damage", xGridLoc, zGridLoc);
			}
			else if(isAttack2)
			{
				switch (destructableSize)
				{
				case 1:
					gameObject.renderer.material.mainTextureOffset = dest1Hover2TexOffset;
					break;
				case 2:
					gameObject.renderer.material.mainTextureOffset = dest2Hover2TexOffset;
					break;
				case 3:
					gameObject.renderer.material.mainTextureOffset = dest3Hover2TexOffset;
					break;
				case 4:
					gameObject.renderer.material.mainTextureOffset = dest4Hover2TexOffset;
					break;
				}
				Messenger<string, float, float>.Broadcast("popup cost", "attack2", xGridLoc, zGridLoc);
				Messenger<float, float>.Broadcast("popup damage", xGridLoc, zGridLoc);
			}
			else if(isAttack3)
			{
				switch (destructableSize)
				{
				case 1:
					gameObject.renderer.material.mainTextureOffset = dest1Hover2TexOffset;
					break;
				case 2:
					gameObject.renderer.material.mainTextureOffset = dest2Hover2TexOffset;
					break;
				case 3:
					gameObject.renderer.material.mainTextureOffset = dest3Hover2TexOffset;
					break;
				case 4:
					gameObject.renderer.material.mainTextureOffset = dest4Hover2TexOffset;
					break;
				}
				Messenger<string, float, float>.Broadcast("popup cost", "attack3", xGridLoc, zGridLoc);
				Messenger<float, float>.Broadcast("popup damage", xGridLoc, zGridLoc);
			}
			else if(isAttack4)
			{
				switch (destructableSize)
				{
				case 1:
					gameObject.renderer.material.mainTextureOffset = dest1Hover2TexOffset;
					break;
				case 2:
					gameObject.renderer.material.mainTextureOffset = dest2Hover2TexOffset;
					break;
				case 3:
					gameObject.renderer.material.mainTextureOffset = dest3Hover2TexOffset;
					break;
				case 4:
					gameObject.renderer.material.mainTextureOffset = dest4Hover2TexOffset;
					break;
				}
				Messenger<string, float, float>.Broadcast("popup cost", "attack4", xGridLoc, zGridLoc);
				Messenger<float, float>.Broadcast("popup damage", xGridLoc, zGridLoc);
			}
			else
			{
				switch (destructableSize)
				{
				case 1:
					gameObject.renderer.material.mainTextureOffset = dest1Hover1TexOffset;
					break;
				case 2:
					gameObject.renderer.material.mainTextureOffset = dest2Hover1TexOffset;
					break;
				case 3:
					gameObject.renderer.material.mainTextureOffset = dest3Hover1TexOffset;
					break;
				case 4:
					gameObject.renderer.material.mainTextureOffset = dest4Hover1TexOffset;
					break;
				}
			}
		}
		else if(isPowerup)
		{
			// On a powerup tile, attack flags only change the texture and send no cost or damage
			// popup; move and rotate flags still send the cost popup.
			if(isAttack1)
				gameObject.renderer.material.mainTextureOffset = cost1HoverTexOffset;
			else if(isAttack2 || isAttack3 || isAttack4)
				gameObject.renderer.material.mainTextureOffset = cost2HoverTexOffset;
			else if(isMove1)
			{
				gameObject.renderer.material.mainTextureOffset = cost1HoverTexOffset;
				Messenger<string, float, float>.Broadcast("popup cost", "move1", xGridLoc, zGridLoc);
			}
			else if(isMove2)
			{
				gameObject.renderer.material.mainTextureOffset = cost2HoverTexOffset;
				Messenger<string, float, float>.Broadcast("popup cost", "move2", xGridLoc, zGridLoc);
			}
			else if(isMove3)
			{
				gameObject.renderer.material.mainTextureOffset = cost3HoverTexOffset;
				Messenger<string, float, float>.Broadcast("popup cost", "move3", xGridLoc, zGridLoc);
			}
			else if(isRotate1)
			{
				gameObject.renderer.material.mainTextureOffset = cost1HoverTexOffset;
				Messenger<string, float, float>.Broadcast("popup cost", "rotate1", xGridLoc, zGridLoc);
			}
			else if(isRotate2)
			{
				gameObject.renderer.material.mainTextureOffset = cost2HoverTexOffset;
				Messenger<string, float, float>.Broadcast("popup cost", "rotate2", xGridLoc, zGridLoc);
			}	
			else
				gameObject.renderer.material.mainTextureOffset = cost1HoverTexOffset;
		}
		else if(isAttack1)
		{
			gameObject.renderer.material.mainTextureOffset = cost1HoverTexOffset;
			Messenger<string, float, float>.Broadcast("popup cost", "attack1", xGridLoc, zGridLoc);
			Messenger<float, float>.Broadcast("popup damage", xGridLoc, zGridLoc);
		}
		else if(isAttack2)
		{
			gameObject.renderer.material.mainTextureOffset = cost2HoverTexOffset;
			Messenger<string, float, float>.Broadcast("popup cost", "attack2", xGridLoc, zGridLoc);
			Messenger<float, float>.Broadcast("popup damage", xGridLoc, zGridLoc);
		}
		else if(isAttack3)
		{
			gameObject.renderer.material.mainTextureOffset = cost2HoverTexOffset;
			Messenger<string, float, float>.Broadcast("popup cost", "attack3", xGridLoc, zGridLoc);
			Messenger<float, float>.Broadcast("popup damage", xGridLoc, zGridLoc);
		}
		else if(isAttack4)
		{
			gameObject.renderer.material.mainTextureOffset = cost2HoverTexOffset;
			Messenger<string, float, float>.Broadcast("popup cost", "attack4", xGridLoc, zGridLoc);
			Messenger<float, float>.Broadcast("popup damage", xGridLoc, zGridLoc);
		}
		else if(isMove1)
		{
			gameObject.renderer.material.mainTextureOffset = cost1HoverTexOffset;
			Messenger<string, float, float>.Broadcast("popup cost", "move1", xGridLoc, zGridLoc);
		}
		else if(isMove2)
		{
			gameObject.renderer.material.mainTextureOffset = cost2HoverTexOffset;
			Messenger<string, float, float>.Broadcast("popup cost", "move2", xGridLoc, zGridLoc);
		}
		else if(isMove3)
		{
			gameObject.renderer.material.mainTextureOffset = cost3HoverTexOffset;
			Messenger<string, float, float>.Broadcast("popup cost", "move3", xGridLoc, zGridLoc);
		}
		else if(isRotate1)
		{
			gameObject.renderer.material.mainTextureOffset = cost1HoverTexOffset;
			Messenger<string, float, float>.Broadcast("popup cost", "rotate1", xGridLoc, zGridLoc);
		}
		else if(isRotate2)
		{
			gameObject.renderer.material.mainTextureOffset = cost2HoverTexOffset;
			Messenger<string, float, float>.Broadcast("popup cost", "rotate2", xGridLoc, zGridLoc);
		}
		else
		{
			// A selected tile with no flag keeps the texture it got on selection; an unselected
			// tile shows cost1 if occupied and endHover otherwise.
			if(isSelected)
			{
				
			}
			else
			{
				if(isOccupied)
				{
					gameObject.renderer.material.mainTextureOffset = cost1HoverTexOffset;
				}
				else
				{
					gameObject.renderer.material.mainTextureOffset = endHoverTexOffset;
				}
			}
		}
	}
	
	/// <summary>
	/// Reverses HoverGridOn by reapplying the resting texture that each flag got in the select
	/// handlers, so the two must be kept in step. It also runs on every tile for a "hover grid off"
	/// broadcast. A tile with no flag that is not selected goes back to its base material through
	/// DeselectGridManual.
	/// </summary>
	void HoverGridOff()
	{
		if(isGridEnd)
		{
			if(isRotate1)
				gameObject.renderer.material.mainTextureOffset = rotate1TexOffset;
			else if(isRotate2)
				gameObject.renderer.material.mainTextureOffset = rotate2TexOffset;
			else
				DeselectGridManual();
		}
		else if(isDestructable)
		{
			if(isRotate1)
			{
				switch (destructableSize)
				{
				case 1:
					gameObject.renderer.material.mainTextureOffset = dest1Rotate1TexOffset;
					break;
				case 2:
					gameObject.renderer.material.mainTextureOffset = dest2Rotate1TexOffset;
					break;
				case 3:
					gameObject.renderer.material.mainTextureOffset = dest3Rotate1TexOffset;
					break;
				case 4:
					gameObject.renderer.material.mainTextureOffset = dest4Rotate1TexOffset;
					break;
				}
			}
			else if(isRotate2)
			{
				switch (destructableSize)
				{
				case 1:
					gameObject.renderer.material.mainTextureOffset = dest1Rotate2TexOffset;
					break;
				case 2:
					gameObject.renderer.material.mainTextureOffset = dest2Rotate2TexOffset;
					break;
				case 3:
					gameObject.renderer.material.mainTextureOffset = dest3Rotate2TexOffset;
					break;
				case 4:
					gameObject.renderer.material.mainTextureOffset = dest4Rotate2TexOffset;
					break;
				}
			}
			else if(isAttack1)
			{
				switch (destructableSize)
				{
				case 1:
					gameObject.renderer.material.mainTextureOffset = dest1Attack1TexOffset;
					break;
				case 2:
					gameObject.renderer.material.mainTextureOffset = dest2Attack1TexOffset;
					break;
				case 3:
					gameObject.renderer.material.mainTextureOffset = dest3Attack1TexOffset;
					break;
				case 4:
					gameObject.renderer.material.mainTextureOffset = dest4Attack1TexOffset;
					break;
				}
			}
			else if(isAttack2)
			{
				switch (destructableSize)
				{
				case 1:
					gameObject.renderer.material.mainTextureOffset = dest1Attack2TexOffset;
					break;
				case 2:
					gameObject.renderer.material.mainTextureOffset = dest2Attack2TexOffset;
					break;
				case 3:
					gameObject.renderer.material.mainTextureOffset = dest3Attack2TexOffset;
					break;
				case 4:
					gameObject.renderer.material.mainTextureOffset = dest4Attack2TexOffset;
					break;
				}
			}
			else if(isAttack3)
			{
				switch (destructableSize)
				{
				case 1:
					gameObject.renderer.material.mainTextureOffset = dest1Attack2TexOffset;
					break;
				case 2:
					gameObject.renderer.material.mainTextureOffset = dest2Attack2TexOffset;
					break;
				case 3:
					gameObject.renderer.material.mainTextureOffset = dest3Attack2TexOffset;
					break;
				case 4:
					gameObject.renderer.material.mainTextureOffset = dest4Attack2TexOffset;
					break;
				}
			}
			else if(isAttack4)
			{
				switch (destructableSize)
				{
				case 1:
					gameObject.renderer.material.mainTextureOffset = dest1Attack2TexOffset;
					break;
				case 2:
					gameObject.renderer.material.mainTextureOffset = dest2Attack2TexOffset;
					break;
				case 3:
					gameObject.renderer.material.mainTextureOffset = dest3Attack2TexOffset;
					break;
				case 4:
					gameObject.renderer.material.mainTextureOffset = dest4Attack2TexOffset;
					break;
				}
			}
			else
				DeselectGridManual();
		}
		else if(isMove1)
			gameObject.renderer.material.mainTextureOffset = move1TexOffset;
		else if(isMove2)
			gameObject.renderer.material.mainTextureOffset = move2TexOffset;
		else if(isMove3)
			gameObject.renderer.material.mainTextureOffset = move3TexOffset;
		else if(isAttack1)
			gameObject.renderer.material.mainTextureOffset = attack1TexOffset;
		else if(isAttack2)
			gameObject.renderer.material.mainTextureOffset = attack2TexOffset;
		else if(isAttack3)
			gameObject.renderer.material.mainTextureOffset = attack2TexOffset;
		else if(isAttack4)
			gameObject.renderer.material.mainTextureOffset = attack2TexOffset;
		else if(isRotate1)
			gameObject.renderer.material.mainTextureOffset = rotate1TexOffset;
		else if(isRotate2)
			gameObject.renderer.material.mainTextureOffset = rotate2TexOffset;
		else
		{	
			// A selected acting tile keeps its selection texture when the pointer leaves; an
			// unselected, unflagged one is reset.
			if(isSelected)
			{
				
			}
			else
			{
				DeselectGridManual();
			}
		}
	}
	
	/// <summary>
	/// Maps gm.turn 1-4 to the strings "player1" to "player4" that SelectGridAttack compares with
	/// gridOwner; any other turn leaves the previous value in place.
	/// </summary>
	void GetCurrentPlayer()
	{
		switch (gm.turn)
		{
		case 1:
			currentPlayer = "player1";
			break;
		case 2:
			currentPlayer = "player2";
			break;
		case 3:
			currentPlayer = "player3";
			break;
		case 4:
			currentPlayer = "player4";
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Marks this tile as an attack target at the given level. GetCurrentPlayer runs first on every
	/// tile, even where the coordinates don't match, so each tile's currentPlayer follows the turn.
	/// Type 0 marks an ordinary tile selected with no flag, which lets a second click cancel.
	/// </summary>
	void GridAttackSelect(int attackType, float xLoc, float zLoc)
	{
		
		GetCurrentPlayer();
		
		if(xLoc == xGridLoc && zLoc == zGridLoc && !isGridEnd)
		{
			// Destructables have no type 0 case. Size and type pick the texture: size 3 with type
			// 1 gives dest3Attack1TexOffset and sets isAttack1. A size outside 1-4 leaves the tile
			// unchanged.
			if(isDestructable)
			{
				switch (destructableSize)
				{
				case 1:
					if(attackType == 1)
					{
						isSelected = true;
						gameObject.renderer.material.mainTextureOffset = dest1Attack1TexOffset;
						isAttack1 = true;
					}
					else if(attackType == 2)
					{
						isSelected = true;
						gameObject.renderer.material.mainTextureOffset = dest1Attack2TexOffset;
						isAttack2 = true;
					}
					else if(attackType == 3)
					{
						isSelected = true;
						gameObject.renderer.material.mainTextureOffset = dest1Attack2TexOffset;
						isAttack3 = true;
					}
					else if(attackType == 4)
					{
						isSelected = true;
						gameObject.renderer.material.mainTextureOffset = dest1Attack2TexOffset;
						isAttack4 = true;
					}
					break;
				case 2:
					if(attackType == 1)
					{
						isSelected = true;
						gameObject.renderer.material.mainTextureOffset = dest2Attack1TexOffset;
						isAttack1 = true;
					}
					else if(attackType == 2)
					{
						isSelected = true;
						gameObject.renderer.material.mainTextureOffset = dest2Attack2TexOffset;
						isAttack2 = true;
					}
					else if(attackType == 3)
					{
						isSelected = true;
						gameObject.renderer.material.mainTextureOffset = dest2Attack2TexOffset;
						isAttack3 = true;
					}
					else if(attackType == 4)
					{
						isSelected = true;
						gameObject.renderer.material.mainTextureOffset = dest2Attack2TexOffset;
						isAttack4 = true;
					}
					break;
				case 3:
					if(attackType == 1)
					{
						isSelected = true;
						gameObject.renderer.material.mainTextureOffset = dest3Attack1TexOffset;
						isAttack1 = true;
					}
					else if(attackType == 2)
					{
						isSelected = true;
						gameObject.renderer.material.mainTextureOffset = dest3Attack2TexOffset;
						isAttack2 = true;
					}
					else if(attackType == 3)
					{
						isSelected = true;
						gameObject.renderer.material.mainTextureOffset = dest3Attack2TexOffset;
						isAttack3 = true;
					}
					else if(attackType == 4)
					{
						isSelected = true;
						gameObject.renderer.material.mainTextureOffset = dest3Attack2TexOffset;
						isAttack4 = true;
					}
					break;
				case 4:
					if(attackType == 1)
					{
						isSelected = true;
						gameObject.renderer.material.mainTextureOffset = dest4Attack1TexOffset;
						isAttack1 = true;
					}
					else if(attackType == 2)
					{
						isSelected = true;
						gameObject.renderer.material.mainTextureOffset = dest4Attack2TexOffset;
						isAttack2 = true;
					}
					else if(attackType == 3)
					{
						isSelected = true;
						gameObject.renderer.material.mainTextureOffset = dest4Attack2TexOffset;
						isAttack3 = true;
					}
					else if(attackType == 4)
					{
						isSelected = true;
						gameObject.renderer.material.mainTextureOffset = dest4Attack2TexOffset;
						isAttack4 = true;
					}
					break;
				}				
			}
			else
			{
				switch (attackType)
				{
				case 0:
					isSelected = true;
					gameObject.renderer.material.mainTextureOffset = attack0TexOffset;
					break;
				case 1:
					isSelected = true;
					gameObject.renderer.material.mainTextureOffset = attack1TexOffset;
					isAttack1 = true;
					break;
				case 2:
					isSelected = true;
					gameObject.renderer.material.mainTextureOffset = attack2TexOffset;
					isAttack2 = true;
					break;
				case 3:
					isSelected = true;
					gameObject.renderer.material.mainTextureOffset = attack2TexOffset;
					isAttack3 = true;
					break;
				case 4:
					isSelected = true;
					gameObject.renderer.material.mainTextureOffset = attack2TexOffset;
					isAttack4 = true;
					break;
				default:
					Debug.LogError("Bad switch type in Grid.cs -> GridAttackSelect(), attackType " + attackType);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Only ordinary tiles become move targets. The else-if is reached only for a matching grid end
	/// or destructable, because the first test failed for one of those two reasons; if such a tile
	/// is occupied and the type is 0, it is marked selected with no move flag.
	/// </summary>
	void GridMoveSelect(int moveType, float xLoc, float zLoc)
	{
		if((xLoc == xGridLoc && zLoc == zGridLoc) && !isGridEnd && !isDestructable)
		{
			switch (moveType)
			{
			case 0:
				isSelected = true;
				gameObject.renderer.material.mainTextureOffset = move0TexOffset;
				break;
			case 1:
				isSelected = true;
				gameObject.renderer.material.mainTextureOffset = move1TexOffset;
				isMove1 = true;
				break;
			case 2:
				isSelected = true;
				gameObject.renderer.material.mainTextureOffset = move2TexOffset;
				isMove2 = true;
				break;
			case 3:
				isSelected = true;
				gameObject.renderer.material.mainTextureOffset = move3TexOffset;
				isMove3 = true;
				break;
			default:
				Debug.LogError("Bad switch type in Grid.cs -> GridMoveSelect(), movetype is " + moveType);
				break;
			}
		}
		else if(isOccupied && moveType == 0 && xLoc == xGridLoc && zLoc == zGridLoc)
		{
			isSelected = true;
			gameObject.renderer.material.mainTextureOffset = move0TexOffset;
		}
	}
	
	/// <summary>
	/// Grid ends are not excluded here, so they can take rotate flags, which both hover methods
	/// handle. On a destructable, any type sets isSelected, but only types 1 and 2 change the
	/// texture or set a flag.
	/// </summary>
	void GridRotateSelect(int rotateType, float xLoc, float zLoc)
	{
		if(xLoc == xGridLoc && zLoc == zGridLoc)
		{	
			if(isDestructable)
			{
				switch (destructableSize)
				{
				case 1:
					isSelected = true;
					if(rotateType == 1)
					{
						gameObject.renderer.material.mainTextureOffset = dest1Rotate1TexOffset;
						isRotate1 = true;
					}
					else if(rotateType == 2)
					{
						gameObject.renderer.material.mainTextureOffset = dest1Rotate2TexOffset;
						isRotate2 = true;
					}
					break;
				case 2:
					isSelected = true;
					if(rotateType == 1)
					{
						gameObject.renderer.material.mainTextureOffset = dest2Rotate1TexOffset;
						isRotate1 = true;
					}
					else if(rotateType == 2)
					{
						gameObject.renderer.material.mainTextureOffset = dest2Rotate2TexOffset;
						isRotate2 = true;
					}
					break;
				case 3:
					isSelected = true;
					if(rotateType == 1)
					{
						gameObject.renderer.material.mainTextureOffset = dest3Rotate1TexOffset;
						isRotate1 = true;
					}
					else if(rotateType == 2)
					{
						gameObject.renderer.material.mainTextureOffset = dest3Rotate2TexOffset;
						isRotate2 = true;
					}
					break;
				case 4:
					isSelected = true;
					if(rotateType == 1)
					{
						gameObject.renderer.material.mainTextureOffset = dest4Rotate1TexOffset;
						isRotate1 = true;
					}
					else if(rotateType == 2)
					{
						gameObject.renderer.material.mainTextureOffset = dest4Rotate2TexOffset;
						isRotate2 = true;
					}
					break;
				}
			}
			else
			{
				// On ordinary tiles, type 0 marks the acting tile selected with no flag, so a
				// second click cancels, as it does for attacks.
				switch (rotateType)
				{
				case 0:
					isSelected = true;
					gameObject.renderer.material.mainTextureOffset = rotate0TexOffset;
					break;
				case 1:
					isSelected = true;
					gameObject.renderer.material.mainTextureOffset = rotate1TexOffset;
					isRotate1 = true;
					break;
				case 2:
					isSelected = true;
					gameObject.renderer.material.mainTextureOffset = rotate2TexOffset;
					isRotate2 = true;
					break;
				default:
					Debug.LogError("Bad switch type in Grid.cs -> GridRotateSelect(), rotateType is " + rotateType);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Destructable targets get "destructable attack" and others get "piece attack", both with this
	/// tile's location and the level. Only the piece path clears the board here; for a
	/// destructable, GridDamage calls DeselectGrid if damage for this tile arrives. In both cases
	/// this tile's flags are cleared and "update overlay" is sent, even when the level is
	/// unexpected and nothing was broadcast.
	/// </summary>
	void GridAttack(int attackType)
	{
		if(isDestructable)
		{
			switch (attackType)
			{
			case 1:
				Messenger<float, float, int>.Broadcast("destructable attack", xGridLoc, zGridLoc, 1);
				break;
			case 2:
				Messenger<float, float, int>.Broadcast("destructable attack", xGridLoc, zGridLoc, 2);
				break;
			case 3:
				Messenger<float, float, int>.Broadcast("destructable attack", xGridLoc, zGridLoc, 3);
				break;
			case 4:
				Messenger<float, float, int>.Broadcast("destructable attack", xGridLoc, zGridLoc, 4);
				break;
			default:
				Debug.LogError("Strange attack type in Grid.cs -> GridAttack");
				break;
			}
		}
		else
		{
			switch (attackType)
			{
			case 1:
				Messenger<float, float, int>.Broadcast("piece attack", xGridLoc, zGridLoc, 1);
				break;
			case 2:
				Messenger<float, float, int>.Broadcast("piece attack", xGridLoc, zGridLoc, 2);
				break;
			case 3:
				Messenger<float, float, int>.Broadcast("piece attack", xGridLoc, zGridLoc, 3);
				break;
			case 4:
				Messenger<float, float, int>.Broadcast("piece attack", xGridLoc, zGridLoc, 4);
				break;
			default:
				Debug.LogError("Strange attack type in Grid.cs -> GridAttack");
				break;
			}
			
			DeselectGrid();
		}
		
		TurnOffStates();
		Messenger.Broadcast("update overlay");
	}
	
	/// <summary>
	/// Sends the move with the target location and level, then clears every tile and this tile's
	/// flags; an unexpected level logs an error but still clears.
	/// </summary>
	void GridMove(int moveType)
	{
		switch (moveType)
		{
		case 1:
			Messenger<float, float, int>.Broadcast("piece move", xGridLoc, zGridLoc, 1);
			break;
		case 2:
			Messenger<float, float, int>.Broadcast("piece move", xGridLoc, zGridLoc, 2);
			break;
		case 3:
			Messenger<float, float, int>.Broadcast("piece move", xGridLoc, zGridLoc, 3);
			break;
		default:
			Debug.LogError("Strange movement type in Grid.cs -> GridMove");
			break;
		}
		
		DeselectGrid();
		TurnOffStates();
		Messenger.Broadcast("update overlay");
	}
	
	/// <summary>
	/// Same sequence as GridMove for rotate levels 1 and 2, with no occupancy check.
	/// </summary>
	void GridRotate(int rotateType)
	{
		switch (rotateType)
		{
		case 1:
			Messenger<float, float, int>.Broadcast("piece rotate", xGridLoc, zGridLoc, 1);
			break;
		case 2:
			Messenger<float, float, int>.Broadcast("piece rotate", xGridLoc, zGridLoc, 2);
			break;
		default:
			Debug.LogError("Strange rotate type in Grid.cs -> GridRotate");
			break;
		}
		
		DeselectGrid();
		TurnOffStates();
		Messenger.Broadcast("update overlay");
	}
	
	/// <summary>
	/// Subtracts damage from this tile's pool for its size. For example, a size 2 tile at 50 that
	/// takes 30 drops to 20 and shakes; another 30 leaves -10, which calls
	/// GridDestructableDestroyed instead of shaking. The popup shows the damage as a negative
	/// number.
	/// </summary>
	void GridDamage(float xLoc, float zLoc, int dmg)
	{
		if(xLoc == xGridLoc && zLoc == zGridLoc)
		{
			//play sound
			switch (destructType)
			{
			case "Asteroids":
				PlaySound("hit asteroids", 1f);
				break;
			case "Planetoid":
				PlaySound("hit planetoid", 1.44f);
				break;
			default:
				break;
			}
			
			//shake 
			float shkTime = 1.44f;
			float shkAmt = .55f;
			// The shake scales with current height: a tile with y scale 2 shakes by 1.1 along y.
			Vector3 shkVect = new Vector3(0f, gameObject.transform.localScale.y * shkAmt, 0f);
			
			switch (destructableSize)
			{
			case 1:
				life1Current = life1Current - dmg;
				Messenger<int, float, float>.Broadcast("popup life", -dmg, xGridLoc, zGridLoc);
				
				if(life1Current <= 0)
					GridDestructableDestroyed();
				else
					iTween.shake(gameObject, shkTime, null, shkVect);
				
				break;
			case 2:
				life2Current = life2Current - dmg;
				Messenger<int, float, float>.Broadcast("popup life", -dmg, xGridLoc, zGridLoc);
				
				if(life2Current <= 0)
					GridDestructableDestroyed();
				else
					iTween.shake(gameObject, shkTime, null, shkVect);
				
				break;
			case 3:
				life3Current = life3Current - dmg;
				Messenger<int, float, float>.Broadcast("popup life", -dmg, xGridLoc, zGridLoc);
				
				if(life3Current <= 0)
					GridDestructableDestroyed();
				else
					iTween.shake(gameObject, shkTime, null, shkVect);
				
				break;
			case 4:
				life4Current = life4Current - dmg;
				Messenger<int, float, float>.Broadcast("popup life", -dmg, xGridLoc, zGridLoc);
				
				if(life4Current <= 0)
					GridDestructableDestroyed();
				else
					iTween.shake(gameObject, shkTime, null, shkVect);
				
				break;
			}
			
			// Clears every tile's selection after any matching hit, whatever the size.
			DeselectGrid();
		
		}			
	}
	
	/// <summary>
	/// Turning isDestructable off makes later DeselectGridManual calls apply the basic material,
	/// and sends clicks, hovers and GridAttack down the ordinary-tile paths. The tile also bounces
	/// back to the normal grid height over 1.44 seconds.
	/// </summary>
	void GridDestructableDestroyed()
	{
		//play sound
		switch (destructType)
		{
		case "Asteroids":
			PlaySound("destroy asteroids", 1f);
			break;
		case "Planetoid":
			PlaySound("destroy planetoid", 1.44f);
			break;
		default:
			break;
		}
		
		//make not destructable
		isDestructable = false;
			
		//animation for scaling back up to normal
		float time = 1.44f;
		iTween.scaleTo(gameObject, time, null, new Vector3(transform.localScale.x, gridHeight, transform.localScale.x), iTween.EasingType.bounce);

		//handling of the powerups
		if(bm.usePowerups)
		{
			// Random.Range over floats includes both ends, so rand <= .34 gives about a 34% drop for
			// size 1, 55% for size 2 and 89% for size 3. Size 4 always drops a bonus.
			float rand = Random.Range(0f, 1f);
			switch (destructableSize)
			{
			case 1:
				if(rand <= .34f)
					SpawnPowerup();
				break;
			case 2:
				if(rand <= .55f)
					SpawnPowerup();
				break;
			case 3:
				if(rand <= .89f)
					SpawnPowerup();
				break;
			case 4:
				SpawnPowerup();
				break;
			}
		}
	}
	
	void SpawnPowerup()
	{
		// The prefab is placed at this tile's x and z at a fixed height of .21.
		Vector3 spawnLoc = new Vector3(transform.position.x, .21f, transform.position.z);
		GameObject.Instantiate(bm.powerupPrefab, spawnLoc, Quaternion.identity);
	}
	
	void PowerupOn(float xLoc, float zLoc)
	{
		// isPowerup affects only InfoUpdate and HoverGridOn; it is set and cleared by
		// coordinate-matched broadcasts.
		if(xLoc == xGridLoc && zLoc == zGridLoc)
			isPowerup = true;
	}
	
	void PowerupOff(float xLoc, float zLoc)
	{
		if(xLoc == xGridLoc && zLoc == zGridLoc)
			isPowerup = false;
	}
	
	/// <summary>
	/// Only sets occupancy; nothing here clears it when a piece leaves, so ResetOccupied, through
	/// "reset occupied" or "reset grid", must run before positions are broadcast again.
	/// </summary>
	void SetOccupied(float xPieceLoc, float zPieceLoc, string player)
	{
		if(xPieceLoc == xGridLoc && zPieceLoc == zGridLoc)
		{
			isOccupied = true;
			gridOwner = player;
		}
	}
	
	void PlaySound(string sound, float volume)
	{
		// Pitch varies randomly between 0.89 and 1.08 on each play; iTween.stab plays the chosen
		// SoundManager clip on this object at the given volume. Unknown names log an error and
		// play nothing.
		float randPitch = Random.Range(0.89f, 1.08f);
		
		switch (sound)
		{
		case "hit asteroids":
			iTween.stab(gameObject, null, volume, randPitch, sm.hitAsteroids);
			break;
		case "destroy asteroids":
			iTween.stab(gameObject, null, volume, randPitch, sm.destroyAsteroids);
			break;
		case "hit planetoid":
			iTween.stab(gameObject, null, volume, randPitch, sm.hitPlanetoid);
			break;
		case "destroy planetoid":
			iTween.stab(gameObject, null, volume, randPitch, sm.destroyPlanetoid);
			break;
		default:
			Debug.LogError("Wrong sound type for grid. Sound = " + sound);
			break;
		}
	}
	
	void Reset()
	{
		// Clears occupancy, flags and selection and restores the base material, leaving life
		// values and destructable state untouched.
		ResetOccupied();
		DeselectGridManual();
	}
	
	void ResetOccupied()
	{
		isOccupied = false;
		gridOwner = string.Empty;
	}
	
	void DeselectGridManual()
	{
		// Acts on this tile only. Assigning a material from bm replaces any texture offset set
		// earlier, which is how every highlight is undone.
		isSelected = false;
		TurnOffStates();
		if(isGridEnd)
		{
			gameObject.renderer.material = bm.gridEndMat;
		}
		else if(isDestructable)
		{
			switch (destructableSize)
			{
			case 1:
				gameObject.renderer.material = bm.gridDest1Mat;
				break;
			case 2:
				gameObject.renderer.material = bm.gridDest2Mat;
				break;
			case 3:
				gameObject.renderer.material = bm.gridDest3Mat;
				break;
			case 4:
				gameObject.renderer.material = bm.gridDest4Mat;
				break;
			default:
				break;
			}
		}
		else
		{
			gameObject.renderer.material = bm.gridBasicMat;
		}
	}
	
	void DeselectGrid()
	{
		// Clears the whole board, this tile included, by calling DeselectGridManual on each object
		// in bm.grids, so each must have a Grid component; then tells pieces to drop their
		// selection.
		foreach (GameObject gridObject in bm.grids)
		{
			Grid grid = (Grid)gridObject.GetComponent("Grid");
			grid.DeselectGridManual();
		}
		
		Messenger.Broadcast("piece selection off");
	}
	
	/// <summary>
	/// Clears every target flag but leaves isSelected alone, which is why DeselectGridManual resets
	/// isSelected itself.
	/// </summary>
	void TurnOffStates()
	{
		isRotate1 = false;
		isRotate2 = false;
		isMove1 = false;
		isMove2 = false;
		isMove3 = false;
		isAttack1 = false;
		isAttack2 = false;
		isAttack3 = false;
		isAttack4 = false;
	}
	
	void DestroyAt(float xLoc, float zLoc)
	{
		// Unhooks all listeners before destroying, so later broadcasts no longer reach this tile's
		// handlers.
		if(xLoc == xGridLoc && zLoc == zGridLoc)
		{
			MessengersOff();
			Destroy(gameObject);
		}
	}
}
