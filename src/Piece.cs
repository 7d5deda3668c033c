using UnityEngine;

/// <summary>
/// Base of every board piece. The kinds only decide which cells a move reaches; attack, rotate,
/// damage, points and the stats panel are common to all of them and handled here.
/// </summary>
public class Piece : MonoBehaviour
{
	//location of this piece; grids match it with exact float equality
	protected float xPieceLoc, zPieceLoc, yPieceAngle;
	
	//turn state flags
	protected bool activePiece, hasMovedThisTurn, hasAttackedThisTurn, hasRotatedThisTurn;
	protected bool isSelected, isDestroyed;
	
	//stats
	public int lifeMax = 100;
	public int shieldMax = 50;
	public int apMax = 10;
	public int apStart = 5;
	public int apPerRound = 5;
	public int shieldRecharge = 10;
	[HideInInspector]
	public int life, shield, ap;
	
	//action costs and damage
	public int moveCost1 = 1, moveCost2 = 2, moveCost3 = 3;
	public int rotateCost1 = 1, rotateCost2 = 2;
	public int attackCost1 = 2, attackCost2 = 3;
	public int attackDamage1 = 25, attackDamage2 = 15;
	public int attackRange1 = 1, attackRange2 = 2;
	
	//optional rule flags, read by the pawn
	public bool pawnDiagonalMovement, pawnLongSideMove, pawnLongMove;
	
	//owner "player1" to "player4" is the piece's tag; the kind is its class, "king" for PieceKing
	protected string owner, pieceType;
	protected string captain = "none";
	
	//what the colour shows
	private string state = "move";
	private string overlay = "normal";
	private bool highlight;
	
	//the four neighbours in quarter turns from facing +z: +z, +x, -z, -x
	private static float[] xSteps = {0f, 1f, 0f, -1f};
	private static float[] zSteps = {1f, 0f, -1f, 0f};
	
	//game reference
	private GameManager gm;
	private SoundManager sm;
	
	void Awake()
	{
		// Every piece hears every message, so each handler filters on its own cell, its owner or
		// its selection.
		Messenger<float, float>.AddListener("piece movement select", PieceMovementSelect);
		Messenger<float, float>.AddListener("piece attack select", PieceAttackSelect);
		Messenger<float, float>.AddListener("piece rotate select", PieceRotateSelect);
		Messenger<float, float>.AddListener("piece selection on", SelectionOn);
		Messenger.AddListener("piece selection off", SelectionOff);
		Messenger<float, float, int>.AddListener("piece move", Move);
		Messenger<float, float, int>.AddListener("piece rotate", Rotate);
		Messenger<float, float, int>.AddListener("piece attack", Attack);
		Messenger<float, float, int>.AddListener("destructable attack", DestructableAttack);
		Messenger<float, float, int>.AddListener("piece damage", Damage);
		Messenger<int, int>.AddListener("find active pieces", FindActivePieces);
		Messenger.AddListener("piece reset stats", ResetStats);
		Messenger.AddListener("new round", NewRound);
		Messenger.AddListener("send piece location", SendLocation);
		Messenger.AddListener("get current selected", GetCurrentSelected);
		Messenger<float, float>.AddListener("piece info update", InfoUpdate);
		Messenger<string, string>.AddListener("captain setup", CaptainSetup);
		Messenger<string, string>.AddListener("state changed", StateChanged);
		Messenger<string>.AddListener("overlay update", OverlayUpdate);
		Messenger<bool>.AddListener("piece highlight", Highlight);
		Messenger<int>.AddListener("find king location", FindKingLocation);
		Messenger<string>.AddListener("remove player pieces", RemovePlayerPieces);
		Messenger<float, float, int>.AddListener("powerup piece hp", PowerupHP);
		Messenger<float, float, int>.AddListener("powerup piece sp", PowerupSP);
		Messenger<float, float, int>.AddListener("powerup piece ap", PowerupAP);
		Messenger<float, float, int>.AddListener("powerup piece dmg", PowerupDMG);
		Messenger.AddListener("messengers off", MessengersOff);
		
		gm = (GameManager)GameObject.FindGameObjectWithTag("manager").GetComponent("GameManager");
		sm = (SoundManager)GameObject.FindGameObjectWithTag("manager").GetComponent("SoundManager");
		
		owner = tag;
		pieceType = GetType().Name.Substring("Piece".Length).ToLower();
		xPieceLoc = transform.position.x;
		zPieceLoc = transform.position.z;
		FindAngle();
		ResetStats();
	}
	
	/// <summary>
	/// Also called before the piece is destroyed, so no broadcast reaches a removed piece.
	/// </summary>
	void MessengersOff()
	{
		Messenger<float, float>.RemoveListener("piece movement select", PieceMovementSelect);
		Messenger<float, float>.RemoveListener("piece attack select", PieceAttackSelect);
		Messenger<float, float>.RemoveListener("piece rotate select", PieceRotateSelect);
		Messenger<float, float>.RemoveListener("piece selection on", SelectionOn);
		Messenger.RemoveListener("piece selection off", SelectionOff);
		Messenger<float, float, int>.RemoveListener("piece move", Move);
		Messenger<float, float, int>.RemoveListener("piece rotate", Rotate);
		Messenger<float, float, int>.RemoveListener("piece attack", Attack);
		Messenger<float, float, int>.RemoveListener("destructable attack", DestructableAttack);
		Messenger<float, float, int>.RemoveListener("piece damage", Damage);
		Messenger<int, int>.RemoveListener("find active pieces", FindActivePieces);
		Messenger.RemoveListener("piece reset stats", ResetStats);
		Messenger.RemoveListener("new round", NewRound);
		Messenger.RemoveListener("send piece location", SendLocation);
		Messenger.RemoveListener("get current selected", GetCurrentSelected);
		Messenger<float, float>.RemoveListener("piece info update", InfoUpdate);
		Messenger<string, string>.RemoveListener("captain setup", CaptainSetup);
		Messenger<string, string>.RemoveListener("state changed", StateChanged);
		Messenger<string>.RemoveListener("overlay update", OverlayUpdate);
		Messenger<bool>.RemoveListener("piece highlight", Highlight);
		Messenger<int>.RemoveListener("find king location", FindKingLocation);
		Messenger<string>.RemoveListener("remove player pieces", RemovePlayerPieces);
		Messenger<float, float, int>.RemoveListener("powerup piece hp", PowerupHP);
		Messenger<float, float, int>.RemoveListener("powerup piece sp", PowerupSP);
		Messenger<float, float, int>.RemoveListener("powerup piece ap", PowerupAP);
		Messenger<float, float, int>.RemoveListener("powerup piece dmg", PowerupDMG);
		Messenger.RemoveListener("messengers off", MessengersOff);
	}
	
	/// <summary>
	/// Each kind lights its own move cells through "grid move select".
	/// </summary>
	protected virtual void PieceMovementSelect(float xSelectionLoc, float zSelectionLoc)
	{
	}
	
	/// <summary>
	/// The y angle in [0, 360), snapped to the nearest quarter turn the piece faces.
	/// </summary>
	protected void FindAngle()
	{
		yPieceAngle = Mathf.Repeat(Mathf.Round(transform.eulerAngles.y / 90f) * 90f, 360f);
	}
	
	bool IsAt(float xLoc, float zLoc)
	{
		return xLoc == xPieceLoc && zLoc == zPieceLoc;
	}
	
	/// <summary>
	/// Cells within attackRange1 (counting diagonals) are attack type 1, those further out up to
	/// attackRange2 type 2, each only when its cost can be paid.
	/// </summary>
	void PieceAttackSelect(float xSelectionLoc, float zSelectionLoc)
	{
		if(IsAt(xSelectionLoc, zSelectionLoc) && activePiece)
		{
			Messenger<int, float, float>.Broadcast("grid attack select", 0, xPieceLoc, zPieceLoc);
			if(hasAttackedThisTurn)
				return;
			
			for(int x = -attackRange2; x <= attackRange2; x++)
			{
				for(int z = -attackRange2; z <= attackRange2; z++)
				{
					int range = Mathf.Max(Mathf.Abs(x), Mathf.Abs(z));
					int attackType = (range <= attackRange1) ? 1 : 2;
					if(range > 0 && ap >= AttackCost(attackType))
						Messenger<int, float, float>.Broadcast("grid attack select", attackType, xPieceLoc + x, zPieceLoc + z);
				}
			}
		}
	}
	
	/// <summary>
	/// The cells to either side turn the piece a quarter (type 1), the cell behind it a half (type 2).
	/// </summary>
	void PieceRotateSelect(float xSelectionLoc, float zSelectionLoc)
	{
		if(IsAt(xSelectionLoc, zSelectionLoc) && activePiece)
		{
			FindAngle();
			Messenger<int, float, float>.Broadcast("grid rotate select", 0, xPieceLoc, zPieceLoc);
			if(hasRotatedThisTurn)
				return;
			
			int facing = (int)(yPieceAngle / 90f);
			for(int turn = 1; turn < 4; turn++)
			{
				int side = (facing + turn) % 4;
				int rotateType = (turn == 2) ? 2 : 1;
				if(ap >= RotateCost(rotateType))
					Messenger<int, float, float>.Broadcast("grid rotate select", rotateType, xPieceLoc + xSteps[side], zPieceLoc + zSteps[side]);
			}
		}
	}
	
	/// <summary>
	/// Only an active piece can be selected. The hover popups get its costs and damage.
	/// </summary>
	void SelectionOn(float xSelectionLoc, float zSelectionLoc)
	{
		if(IsAt(xSelectionLoc, zSelectionLoc) && activePiece)
		{
			isSelected = true;
			Messenger<int, int, int>.Broadcast("selected move cost", moveCost1, moveCost2, moveCost3);
			Messenger<int, int>.Broadcast("selected attack cost", attackCost1, attackCost2);
			Messenger<int, int>.Broadcast("selected rotate cost", rotateCost1, rotateCost2);
			Messenger<int, int>.Broadcast("selected attack", attackDamage1, attackDamage2);
			UpdateColor();
		}
	}
	
	void SelectionOff()
	{
		if(isSelected)
		{
			isSelected = false;
			UpdateColor();
		}
	}
	
	void GetCurrentSelected()
	{
		if(isSelected)
			Messenger<float, float>.Broadcast("current selected location", xPieceLoc, zPieceLoc);
	}
	
	/// <summary>
	/// The selected piece moves once a turn to the exact cell, paying the tier's cost.
	/// </summary>
	void Move(float xLoc, float zLoc, int moveType)
	{
		int cost = (moveType == 1) ? moveCost1 : (moveType == 2) ? moveCost2 : moveCost3;
		if(!isSelected || !activePiece || hasMovedThisTurn || ap < cost)
			return;
		
		ap -= cost;
		hasMovedThisTurn = true;
		xPieceLoc = xLoc;
		zPieceLoc = zLoc;
		transform.position = new Vector3(xLoc, transform.position.y, zLoc);
		
		// A powerup on the new cell hears both; a hull powerup waits for a damaged hull.
		Messenger<float, float>.Broadcast("piece moved to", xPieceLoc, zPieceLoc);
		Messenger<float, float, float>.Broadcast("piece hp percent", xPieceLoc, zPieceLoc, (float)life / lifeMax);
		SendStats();
	}
	
	/// <summary>
	/// The selected piece turns once a turn to face the clicked cell.
	/// </summary>
	void Rotate(float xLoc, float zLoc, int rotateType)
	{
		int cost = RotateCost(rotateType);
		if(!isSelected || !activePiece || hasRotatedThisTurn || ap < cost)
			return;
		
		for(int side = 0; side < 4; side++)
		{
			if(xLoc - xPieceLoc == xSteps[side] && zLoc - zPieceLoc == zSteps[side])
			{
				ap -= cost;
				hasRotatedThisTurn = true;
				transform.eulerAngles = new Vector3(transform.eulerAngles.x, side * 90f, transform.eulerAngles.z);
				FindAngle();
				SendStats();
			}
		}
	}
	
	/// <summary>
	/// The selected piece fires once a turn; the damage reaches the target through "piece damage".
	/// </summary>
	void Attack(float xLoc, float zLoc, int attackType)
	{
		if(PayAttack(attackType))
			Messenger<float, float, int>.Broadcast("piece damage", xLoc, zLoc, AttackDamage(attackType));
	}
	
	void DestructableAttack(float xLoc, float zLoc, int attackType)
	{
		if(PayAttack(attackType))
			Messenger<float, float, int>.Broadcast("grid damage", xLoc, zLoc, AttackDamage(attackType));
	}
	
	bool PayAttack(int attackType)
	{
		int cost = AttackCost(attackType);
		if(!isSelected || !activePiece || hasAttackedThisTurn || ap < cost)
			return false;
		
		ap -= cost;
		hasAttackedThisTurn = true;
		SendStats();
		return true;
	}
	
	// Types 3 and 4 are never lit by a piece; they count as the long attack.
	int AttackCost(int attackType)
	{
		return (attackType == 1) ? attackCost1 : attackCost2;
	}
	
	int AttackDamage(int attackType)
	{
		return (attackType == 1) ? attackDamage1 : attackDamage2;
	}
	
	int RotateCost(int rotateType)
	{
		return (rotateType == 1) ? rotateCost1 : rotateCost2;
	}
	
	/// <summary>
	/// The shield takes the damage first and the hull the rest. At life 0 or below the piece is
	/// destroyed.
	/// </summary>
	void Damage(float xLoc, float zLoc, int dmg)
	{
		if(!IsAt(xLoc, zLoc) || isDestroyed)
			return;
		
		int shieldHit = Mathf.Min(shield, dmg);
		int lifeHit = dmg - shieldHit;
		shield -= shieldHit;
		life -= lifeHit;
		
		if(shieldHit > 0)
		{
			Messenger<int, float, float>.Broadcast("popup shield", -shieldHit, xPieceLoc, zPieceLoc);
			PlaySound(sm.hitShield);
		}
		if(lifeHit > 0)
		{
			Messenger<int, float, float>.Broadcast("popup life", -lifeHit, xPieceLoc, zPieceLoc);
			PlaySound(sm.hitHull);
		}
		Messenger<string, int>.Broadcast("piece got hit", pieceType, dmg);
		
		if(life <= 0)
			PieceDestroyed();
		else
			iTween.colorFrom(gameObject, 1f, null, gm.playerHitColor, iTween.EasingType.easeOutCubic, "UpdateColor", null);
	}
	
	/// <summary>
	/// Listeners come off first, so the "remove player pieces" that a king's loss sends does not
	/// reach this piece again.
	/// </summary>
	void PieceDestroyed()
	{
		isDestroyed = true;
		MessengersOff();
		PlaySound(sm.destroyed);
		Messenger<string, string>.Broadcast("piece destroyed", owner, pieceType);
		Destroy(gameObject);
	}
	
	void RemovePlayerPieces(string player)
	{
		if(player == owner && !isDestroyed)
		{
			isDestroyed = true;
			MessengersOff();
			Destroy(gameObject);
		}
	}
	
	void PlaySound(AudioClip clip)
	{
		// The manager carries the sound, so it still plays when the piece is removed.
		iTween.stab(sm.gameObject, null, 1f, Random.Range(0.89f, 1.08f), clip);
	}
	
	void FindActivePieces(int round, int turn)
	{
		activePiece = (owner == "player" + turn);
		isSelected = false;
		highlight = gm.isHighlightActive;
		if(activePiece)
		{
			hasMovedThisTurn = false;
			hasAttackedThisTurn = false;
			hasRotatedThisTurn = false;
		}
		UpdateColor();
	}
	
	void ResetStats()
	{
		life = lifeMax;
		shield = shieldMax;
		ap = apStart;
		hasMovedThisTurn = false;
		hasAttackedThisTurn = false;
		hasRotatedThisTurn = false;
	}
	
	/// <summary>
	/// Each round every piece gains its points and recharges its shield, up to their maximums.
	/// </summary>
	void NewRound()
	{
		int apGain = Mathf.Min(apPerRound, apMax - ap);
		int shieldGain = Mathf.Min(shieldRecharge, shieldMax - shield);
		ap += apGain;
		shield += shieldGain;
		if(apGain > 0)
			Messenger<int, float, float>.Broadcast("popup energy", apGain, xPieceLoc, zPieceLoc);
		if(shieldGain > 0)
			Messenger<int, float, float>.Broadcast("popup shield", shieldGain, xPieceLoc, zPieceLoc);
	}
	
	void SendLocation()
	{
		Messenger<float, float, string>.Broadcast("piece location", xPieceLoc, zPieceLoc, owner);
	}
	
	void InfoUpdate(float xLoc, float zLoc)
	{
		if(IsAt(xLoc, zLoc))
			SendStats();
	}
	
	/// <summary>
	/// Fills the stats panel and the HUD. An enemy's life, shield and points show only when the
	/// game lets players see enemy stats.
	/// </summary>
	void SendStats()
	{
		Messenger<string>.Broadcast("gui stats player", owner);
		Messenger<string, string>.Broadcast("gui stats ship", pieceType, CaptainName());
		Messenger<int, int>.Broadcast("gui stats dmg", attackDamage1, attackDamage2);
		if(owner == "player" + gm.turn || gm.seeEnemyStats)
		{
			Messenger<int, int>.Broadcast("gui stats hp", life, lifeMax);
			Messenger<int, int>.Broadcast("gui stats sp", shield, shieldMax);
			Messenger<int, int>.Broadcast("gui stats ap", ap, apMax);
			Messenger<float, float, float>.Broadcast("hud info 2", life * 100 / lifeMax, shield * 100 / shieldMax, ap);
		}
		else
		{
			Messenger.Broadcast("gui stats hp off");
			Messenger.Broadcast("gui stats sp off");
			Messenger.Broadcast("gui stats ap off");
		}
		Messenger<bool>.Broadcast("gui stats state attack", hasAttackedThisTurn);
		Messenger<bool>.Broadcast("gui stats state move", hasMovedThisTurn);
		Messenger<bool>.Broadcast("gui stats state rotate", hasRotatedThisTurn);
		Messenger<string>.Broadcast("hud info 1", pieceType);
		Messenger<bool, bool, bool>.Broadcast("hud info 3", hasAttackedThisTurn, hasMovedThisTurn, hasRotatedThisTurn);
	}
	
	void CaptainSetup(string player, string captainID)
	{
		if(player == owner)
			captain = captainID;
	}
	
	/// <summary>
	/// The stats panel names captains capitalised, "Ko", and a piece with none "Player".
	/// </summary>
	string CaptainName()
	{
		if(captain == "none")
			return "Player";
		return captain.Substring(0, 1).ToUpper() + captain.Substring(1);
	}
	
	void FindKingLocation(int turn)
	{
		if(pieceType == "king" && owner == "player" + turn)
		{
			FindAngle();
			Messenger<float, float, float>.Broadcast("king location", xPieceLoc, zPieceLoc, yPieceAngle);
		}
	}
	
	void StateChanged(string newState, string newOverlay)
	{
		state = newState;
		UpdateColor();
	}
	
	void OverlayUpdate(string overlayType)
	{
		overlay = overlayType;
		UpdateColor();
	}
	
	void Highlight(bool isHighlight)
	{
		highlight = isHighlight;
		UpdateColor();
	}
	
	/// <summary>
	/// A stat overlay shades the piece from empty to full. Otherwise the selected piece shows the
	/// state's select colour, a highlighted active piece whether it can still act in that state,
	/// and every other piece its player's colour.
	/// </summary>
	void UpdateColor()
	{
		Color pieceColor;
		switch(overlay)
		{
		case "life":
			pieceColor = Color.Lerp(gm.lifeEmptyColor, gm.lifeFullColor, (float)life / lifeMax);
			break;
		case "shield":
			pieceColor = Color.Lerp(gm.shieldEmptyColor, gm.shieldFullColor, (float)shield / shieldMax);
			break;
		case "energy":
			pieceColor = Color.Lerp(gm.energyEmptyColor, gm.energyFullColor, (float)ap / apMax);
			break;
		default:
			if(isSelected)
				pieceColor = (state == "attack") ? gm.playerAttackSelectColor : (state == "rotate") ? gm.playerRotateSelectColor : gm.playerMoveSelectColor;
			else if(highlight && activePiece && CanAct())
				pieceColor = (state == "attack") ? gm.actionAttackColor : (state == "rotate") ? gm.actionRotateColor : gm.actionMoveColor;
			else if(highlight && activePiece)
				pieceColor = gm.playerOffColor;
			else
				pieceColor = PlayerColor();
			break;
		}
		renderer.material.color = pieceColor;
	}
	
	bool CanAct()
	{
		switch(state)
		{
		case "attack":
			return !hasAttackedThisTurn && ap >= attackCost1;
		case "rotate":
			return !hasRotatedThisTurn && ap >= rotateCost1;
		default:
			return !hasMovedThisTurn && ap >= moveCost1;
		}
	}
	
	Color PlayerColor()
	{
		switch(owner)
		{
		case "player1":
			return gm.player1Color;
		case "player2":
			return gm.player2Color;
		case "player3":
			return gm.player3Color;
		case "player4":
			return gm.player4Color;
		default:
			Debug.LogError("Piece has no player tag, tag = " + owner + " -Piece");
			return Color.white;
		}
	}
	
	/// <summary>
	/// A powerup raises the stat of the piece standing on its cell. Life stays within its maximum;
	/// shield and points raise their maximums with them.
	/// </summary>
	void PowerupHP(float xLoc, float zLoc, int amount)
	{
		if(IsAt(xLoc, zLoc))
		{
			life = Mathf.Min(life + amount, lifeMax);
			Messenger<int, float, float>.Broadcast("popup life", amount, xPieceLoc, zPieceLoc);
			SendStats();
		}
	}
	
	void PowerupSP(float xLoc, float zLoc, int amount)
	{
		if(IsAt(xLoc, zLoc))
		{
			shieldMax += amount;
			shield += amount;
			Messenger<int, float, float>.Broadcast("popup shield powerup", amount, xPieceLoc, zPieceLoc);
			SendStats();
		}
	}
	
	void PowerupAP(float xLoc, float zLoc, int amount)
	{
		if(IsAt(xLoc, zLoc))
		{
			apMax += amount;
			ap += amount;
			Messenger<int, float, float>.Broadcast("popup energy max", amount, xPieceLoc, zPieceLoc);
			SendStats();
		}
	}
	
	void PowerupDMG(float xLoc, float zLoc, int amount)
	{
		if(IsAt(xLoc, zLoc))
		{
			attackDamage1 += amount;
			attackDamage2 += amount;
			Messenger<int, float, float>.Broadcast("popup damage up", amount, xPieceLoc, zPieceLoc);
			SendStats();
		}
	}
}
