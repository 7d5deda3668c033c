// The in-game jobs of the game level, each reached from the start as a user would: quick start from the
// title, then typed commands on the board (host/BoardLevel.cs: player 1 rook x 2, knight 3, king 4,
// bishop 5 on z 0, pawns 1-4 on z 1 at x 1, 2, 5, 6; player 2 mirrored on z 7 and 6; destructables
// of size 1 at (0, 2), 2 at (7, 2), 3 at (0, 5), 4 at (7, 5)).
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Each string is one user step as these tests write them, such as click, hover, press, key,
	/// wheel, or wait with a time in seconds.
	/// </summary>
	static void Run(params string[] commands)
	{
		Harness.Run(commands);
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	/// <summary>
	/// Find gives null for a missing name, so asking for a piece that was destroyed throws here
	/// rather than returning null.
	/// </summary>
	static Piece PieceOf(string name)
	{
		return Find(name).GetComponent<Piece>();
	}

	/// <summary>
	/// Board cells are objects named by column and row, so cell (0, 2) is "grid 0 2".
	/// </summary>
	static Grid Cell(int x, int z)
	{
		return Find("grid " + x + " " + z).GetComponent<Grid>();
	}

	static GameManager Manager()
	{
		return GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>();
	}

	/// <summary>
	/// Colours are compared by their printed text, so the expected side of each check must also go
	/// through ToString.
	/// </summary>
	static string ColorOf(string name)
	{
		return Find(name).renderer.material.color.ToString();
	}

	static string OffsetOf(int x, int z)
	{
		return Find("grid " + x + " " + z).renderer.material.mainTextureOffset.ToString();
	}

	/// <summary>
	/// A name with neither a GUIText nor a TextMesh throws, because the TextMesh lookup then gives
	/// null.
	/// </summary>
	static string Text(string name)
	{
		GUIText text = Find(name).guiText;
		return text ? text.text : Find(name).GetComponent<TextMesh>().text;
	}

	static void Shows(string name, string part)
	{
		// Harness.Shown gives null for a thing that is not on screen, which fails the check with
		// that line in the message.
		string line = Harness.Shown(name);
		Assert.True(line != null && line.Contains(part), name + " should show " + part + ": " + line);
	}

	static void NoErrors()
	{
		// Debug.LogError in the runtime stub writes lines starting "Error: ", so any logged error
		// fails the test.
		Assert.DoesNotContain(EnginePlayer.log, line => line.StartsWith("Error: ") || line.StartsWith("Exception: "));
	}

	[Fact]
	public void MatchStartsWithTheCaptainsStatsHudAndTurnOneThenInputComesBack()
	{
		Harness.Boot();
		Run("click start", "wait 0.5");
		Assert.StartsWith("mk_", Application.loadedLevelName);
		Shows("announcement(Clone)", " vs ");
		Assert.NotNull(Harness.Shown("stats hp"));
		Assert.NotNull(Harness.Shown("end turn"));
		Assert.Contains("GUI label \"Round 1 Turn 1\"", EnginePlayer.Look());
		Shows("current player", "Player 1");
		// Pressed during the opening, the key leaves the state at Move; only after the 4 s wait
		// does the same key switch to Attack.
		Run("press Attack");
		Assert.Equal(GameManager.State.Move, GameManager.state);
		Run("wait 4", "press Attack");
		Assert.Equal(GameManager.State.Attack, GameManager.state);
		NoErrors();
	}

	[Fact]
	public void ButtonsGuiStateButtonsAndHudButtonsSetTheStateAndTheStatePopupShowsIt()
	{
		Harness.ToBoard();
		Run("press Attack", "wait 0.1");
		Assert.Equal(GameManager.State.Attack, GameManager.state);
		// There is exactly one popup: changing state does not stack a second one, and this is
		// checked again after the two presses below.
		Assert.Single(EnginePlayer.Look(), line => line.StartsWith("state popup(Clone) "));
		Shows("state popup(Clone)", "< Attack >");
		Run("click GUI State Rotate");
		Assert.Equal(GameManager.State.Rotate, GameManager.state);
		Shows(" GUI State Rotate", "texture=selectedTexture");
		Shows("state popup(Clone)", "< Rotate >");
		Run("click state move");
		Assert.Equal(GameManager.State.Move, GameManager.state);
		Run("click attackStateHUD", "wait 0.1");
		Assert.Equal(GameManager.State.Attack, GameManager.state);
		Assert.Equal(Manager().actionAttackColor.ToString(), Find("light").light.color.ToString());
		Run("press Rotate", "press Move");
		Assert.Equal(GameManager.State.Move, GameManager.state);
		Assert.Single(EnginePlayer.Look(), line => line.StartsWith("state popup(Clone) "));
		NoErrors();
	}

	[Fact]
	public void DestructablesLosePoolsAreDestroyedAndTheBiggestLeavesAPowerup()
	{
		Harness.ToBoard();
		// Pawn 1 at (1, 1) attacks the size-1 destructable at (0, 2); one hit of 25 removes it.
		Run("press Attack", "click grid 1 1", "click grid 0 2", "wait 0.1");
		Assert.False(Cell(0, 2).isDestructable);
		Shows("popup life(Clone)", "-25 H");
		Assert.True(Harness.Logged("Sound: destroyAsteroids"));
		// The size-4 destructable at (7, 5) has 200 life, so it takes 8 hits of 25 from player 2's
		// pawn at (6, 6): it is still there before each hit and gone after the eighth. Each round
		// passes the turn to player 2 and back.
		for (int round = 0; round < 8; round++)
		{
			Assert.True(Cell(7, 5).isDestructable);
			Run("press Start", "wait 3", "press Attack", "click grid 6 6", "click grid 7 5");
			Shows("popup life(Clone)", "-25 H");
			Run("press Start", "wait 3");
		}
		Assert.False(Cell(7, 5).isDestructable);
		Assert.True(Harness.Logged("Sound: destroyPlanetoid"));
		// The powerup appears on the destroyed cell, at the 0.21 height that PowerupOn also uses.
		Assert.Contains(EnginePlayer.Look(), line => line.StartsWith("powerupShell (7, 0.21, 5) "));
		NoErrors();
	}

	// A powerup of that kind on the cell: each draws its kind in Start, so the draw is seeded until that kind comes up.
	static void PowerupOn(int x, int z, string kind)
	{
		BoardManager bm = GameObject.FindGameObjectWithTag("manager").GetComponent<BoardManager>();
		// Setting Random.seed before Instantiate fixes the kind drawn in Start. The wait lets
		// Start run, and a powerup of the wrong kind is sent DestroyMe before the next seed is
		// tried.
		for (int seed = 0; ; seed++)
		{
			Random.seed = seed;
			GameObject powerup = (GameObject)Object.Instantiate(bm.powerupPrefab, new Vector3(x, 0.21f, z), Quaternion.identity);
			Run("wait 0.1");
			if (powerup.GetComponent<Powerup>().powerupShell.renderer.material.name == kind)
				return;
			powerup.SendMessage("DestroyMe");
		}
	}

	[Fact]
	public void MovingOntoAPowerupRaisesItsStatWithItsPopup()
	{
		Harness.ToBoard();
		PowerupOn(1, 2, "hpMat");
		PowerupOn(2, 2, "spMat");
		PowerupOn(5, 2, "apMat");
		PowerupOn(6, 2, "dmgMat");
		Run("wait 1.5");
		// The life is set below full so that the +25 shows: 50 + 25 = 75.
		PieceOf("player1 pawn 1").life = 50;
		// Each player 1 pawn steps from z 1 onto the powerup at z 2 in its own column: x 1, 2, 5
		// and 6.
		Run("click grid 1 1", "click grid 1 2");
		Assert.Equal(75, PieceOf("player1 pawn 1").life);
		Shows("popup life(Clone)", "+25 H");
		Run("click grid 2 1", "click grid 2 2");
		// Each expected stat is the starting value plus the popup amount: shield max 50 + 10,
		// energy max 10 + 3, damage 25 + 5.
		Assert.Equal(60, PieceOf("player1 pawn 2").shieldMax);
		Shows("popup shield max(Clone)", "+10 S");
		Run("click grid 5 1", "click grid 5 2");
		Assert.Equal(13, PieceOf("player1 pawn 3").apMax);
		Shows("popup energy max(Clone)", "+3 EX");
		Run("click grid 6 1", "click grid 6 2");
		Assert.Equal(30, PieceOf("player1 pawn 4").attackDamage1);
		Shows("popup damage up(Clone)", "+5 DMG");
		Run("wait 1.5");
		// After the 1.5 s wait no powerup shell is left, because all four were taken.
		Assert.Null(Find("powerupShell"));
		NoErrors();
	}

	[Fact]
	public void HoverFillsTheStatsPanelAndLitCellsShowCostAndDamage()
	{
		Harness.ToBoard();
		// Cell (4, 7) holds player 2's king, mirrored from player 1's king at (4, 0).
		Run("hover grid 4 7");
		Assert.Equal("King", Text("stats ship"));
		Assert.Equal("100/100", Text("stats hp"));
		Assert.Equal("50/50", Text("stats sp"));
		Run("hover grid 7 5");
		Assert.Equal("Planetoid", Text("stats ship"));
		Assert.Equal("200/200", Text("stats hp"));
		Assert.Contains("size 4", Text("stats info"));
		// Selecting player 1's king and hovering the empty cell in front of it shows a move cost
		// of 1.
		Run("click grid 4 0", "hover grid 4 1");
		Shows("popup cost(Clone)", "1 E");
		// Pawn 4 at (6, 1), in attack state and hovering the size-2 destructable at (7, 2), shows
		// the 25 that a pawn hit does.
		Run("click grid 6 1", "press Attack", "hover grid 7 2");
		Shows("popup damage(Clone)", "25 DMG");
		// an empty cell dims the last piece's numbers
		Run("hover grid 3 3");
		Shows("stats hp", "color=" + Color.gray);
		NoErrors();
	}

	[Fact]
	public void StartEndTurnAndTheHudButtonPassTheTurnAndTheRoundTurnsOver()
	{
		Harness.ToBoard();
		Run("press Start", "wait 3");
		// Press Start ends player 1's turn; ending player 2's turn with the end turn button then
		// starts round 2 at turn 1.
		Assert.Equal(2, Manager().turn);
		Assert.Equal("Player 2", Text("current player"));
		Run("click end turn", "wait 3");
		Assert.Equal(2, Manager().round);
		Assert.Equal(1, Manager().turn);
		Assert.Equal("Round 2", Text("current round"));
		Run("click turnButtonHUD", "wait 3");
		Assert.Equal(2, Manager().turn);
		Assert.Contains("GUI label \"Round 2 Turn 2\"", EnginePlayer.Look());
		NoErrors();
	}

	[Fact]
	public void OverlayToggleAndNameplatesCycleTheOverlaysAndThePiecesFollow()
	{
		Harness.ToBoard();
		GameManager gm = Manager();
		// Each press steps the overlay through life, shield and energy, then back to normal, where
		// pieces take their player's colour again.
		Run("press Overlay Toggle");
		Assert.Equal(gm.lifeFullColor.ToString(), ColorOf("player2 king"));
		Run("press Overlay Toggle");
		Assert.Equal(gm.shieldFullColor.ToString(), ColorOf("player1 king"));
		Run("press Overlay Toggle");
		Assert.Equal(GameManager.Overlay.Energy, GameManager.overlay);
		Assert.Equal(Color.Lerp(gm.energyEmptyColor, gm.energyFullColor, 0.5f).ToString(), ColorOf("player1 king"));
		Run("press Overlay Toggle");
		Assert.Equal(gm.player1Color.ToString(), ColorOf("player1 king"));
		// The SP nameplate goes straight to the shield overlay from normal, and a second click
		// returns to normal.
		Run("click GUI Stats SP Nameplate");
		Assert.Equal(GameManager.Overlay.Shield, GameManager.overlay);
		Assert.Equal(gm.shieldFullColor.ToString(), ColorOf("player1 pawn 1"));
		Run("click GUI Stats SP Nameplate");
		Assert.Equal(GameManager.Overlay.Normal, GameManager.overlay);
		NoErrors();
	}

	[Fact]
	public void AvailableActionShowsThePiecesThatCanStillAct()
	{
		Harness.ToBoard();
		GameManager gm = Manager();
		Run("press Available Action");
		// Only the side to play is lit: player 1's rook takes the move colour, while player 2's
		// rook keeps its own colour.
		Assert.Equal(gm.actionMoveColor.ToString(), ColorOf("player1 rook"));
		Assert.Equal(gm.player2Color.ToString(), ColorOf("player2 rook"));
		Run("click grid 4 0", "click grid 4 1");
		// The king that has just moved to (4, 1) shows as off.
		Assert.Equal(gm.playerOffColor.ToString(), ColorOf("player1 king"));
		// A second press turns the lighting off again.
		Run("press Available Action");
		Assert.Equal(gm.player1Color.ToString(), ColorOf("player1 rook"));
		// each turn begins as GameManager says: the next player's first press lights their pieces
		Run("press Available Action", "press Start", "wait 3");
		Assert.Equal(gm.player2Color.ToString(), ColorOf("player2 rook"));
		Run("press Available Action");
		Assert.Equal(gm.actionMoveColor.ToString(), ColorOf("player2 rook"));
		NoErrors();
	}

	[Fact]
	public void HelpOpensItsTopicsChangesTextOnATopicAndExitCloses()
	{
		Harness.ToBoard();
		Run("press Help", "wait 1");
		// Panels slide by 1 along x: 0.98 and 0.02 are in view, -0.98 is a text moved off to the
		// left, and 1.98 is a closed panel.
		Assert.Equal(0.98f, Find("help overview").transform.position.x, 3);
		Assert.Equal(0.02f, Find("help text overview").transform.position.x, 3);
		Run("click help controls", "wait 1");
		Assert.Equal(0.02f, Find("help text controls").transform.position.x, 3);
		Assert.Equal(-0.98f, Find("help text overview").transform.position.x, 3);
		Run("click help exit", "wait 1");
		Assert.Equal(1.98f, Find("help overview").transform.position.x, 3);
		Run("wait 1.5", "click help", "wait 1");
		Assert.Equal(0.98f, Find("help captains").transform.position.x, 3);
		NoErrors();
	}

	// Each Messenger name with its number of listeners.
	static string Listeners()
	{
		// The entries are sorted by name so the text compares equal whatever order the table
		// holds; the count is the number of delegates on each name.
		return string.Join(",", MessengerInternal.eventTable.OrderBy(e => e.Key).Select(e => e.Key + " " + e.Value.GetInvocationList().Length));
	}

	[Fact]
	public void EscapeOpensTheMenuPagesAndQuitTitleGoesBackToTheTitle()
	{
		Harness.Boot();
		Run("wait 1");
		// The listeners are recorded on the first visit to the title and compared when the title
		// comes back.
		string title = Listeners();
		Run("click start", "wait 5");
		Run("key Escape", "wait 1");
		Assert.Equal(0.02f, Find("menu text quit").transform.position.x, 3);
		Assert.Equal(0.98f, Find("menu main").transform.position.x, 3);
		Run("click menu main", "wait 1");
		Assert.Equal(0.02f, Find("menu text main").transform.position.x, 3);
		Assert.Equal(-0.98f, Find("menu text quit").transform.position.x, 3);
		Run("click menu quit", "wait 1", "click quit title", "wait 1");
		Assert.Equal("a_title", Application.loadedLevelName);
		// No object tagged grid means the board level is gone.
		Assert.Null(GameObject.FindGameObjectWithTag("grid"));
		// the title comes back with the listeners it had the first time: one menu transfer, no leftovers
		Assert.Equal(title, Listeners());
		// the next match runs as the first did
		Run("click start", "wait 5", "press Attack");
		Assert.Equal(GameManager.State.Attack, GameManager.state);
		NoErrors();
	}

	[Fact]
	public void TheMenuButtonsQuitDesktopEndsTheProgram()
	{
		Harness.ToBoard();
		Run("click menu", "wait 1", "click quit desktop");
		// Application.Quit in the runtime stub only sets this flag and logs, so the test ends
		// normally.
		Assert.True(EnginePlayer.quitRequested);
	}

	[Fact]
	public void BackspaceHidesAndShowsTheGui()
	{
		Harness.ToBoard();
		// Backspace hides the GUI: the HUD texts and state buttons are gone, and clicking end turn
		// finds nothing, so the turn stays at 1.
		Run("key Backspace");
		Assert.Null(Harness.Shown("end turn"));
		Assert.Null(Harness.Shown("stats hp"));
		Assert.Null(Harness.Shown(" GUI State Move"));
		Run("click end turn", "wait 3");
		Assert.True(Harness.Logged("nothing to click named end turn"));
		Assert.Equal(1, Manager().turn);
		// A second Backspace brings the GUI back, and the same click now passes the turn.
		Run("key Backspace");
		Assert.NotNull(Harness.Shown("end turn"));
		Assert.NotNull(Harness.Shown("stats hp"));
		Run("click end turn", "wait 3");
		Assert.Equal(2, Manager().turn);
	}

	[Fact]
	public void TheCaptainInfoButtonHidesAndShowsTheInfo()
	{
		Harness.ToBoard();
		Run("hover grid 4 0");
		Assert.NotNull(Harness.Shown("stats info"));
		Run("click captain info button");
		Assert.Null(Harness.Shown("stats info"));
		Assert.Null(Harness.Shown("stats info bg"));
		// The button's label tells what the next click will do.
		Assert.Equal("> Show Info <", Text("captain info button"));
		Run("click captain info button");
		Assert.NotNull(Harness.Shown("stats info"));
		Assert.Equal("Hide Info", Text("captain info button"));
	}

	[Fact]
	public void CamerasSwitchZoomPanRotateAndGoToTheTurnsKing()
	{
		Harness.ToBoard();
		// The camera names begin with a space; the perspective camera is the one switched on at
		// the start.
		Camera ortho = Find(" cameraOrtho").camera, persp = Find(" cameraPersp").camera, third = Find(" cameraTwoThirds").camera;
		Assert.True(persp.enabled && !ortho.enabled && !third.enabled);
		Shows(" cameraPersp", "(3.5, 6, -2.5) camera rotation=(45, 0, 0) fov=60");
		// A wheel step moves the perspective camera down from its starting height of 6.
		Run("wheel 1");
		Assert.True(persp.transform.localPosition.y < 6f);
		Run("press Camera 1");
		Assert.True(ortho.enabled && !persp.enabled);
		Run("press Camera Switch");
		Assert.True(persp.enabled && !ortho.enabled);
		Run("press Camera 3");
		Assert.True(third.enabled && !persp.enabled);
		Run("press Zoom In");
		Assert.True(third.fieldOfView < 50f);
		Transform rig = Find("camera target").transform;
		float x = rig.position.x;
		Run("press Pan Left");
		Assert.NotEqual(x, rig.position.x);
		// on turn 1 the turn's pose is the start pose
		Run("press Zoom Standard", "wait 2");
		// This is the board's centre: cells run from 0 to 7, so (0 + 7) / 2 = 3.5 on both axes,
		// with the view turned to 180 degrees.
		Assert.Equal(new Vector3(3.5f, 0, 3.5f), rig.position);
		Assert.Equal(180f, rig.eulerAngles.y, 3);
		Run("press Rotate Camera Left", "wait 1");
		// A left rotation adds 90 degrees: 180 + 90 = 270.
		Assert.Equal(270f, rig.eulerAngles.y, 3);
		Run("press Start", "wait 3");
		// On turn 2 the rig centres on x 4, the column of both kings, and turns to 0 degrees.
		Assert.Equal(new Vector3(4, 0, 3.5f), rig.position);
		Assert.Equal(0f, rig.eulerAngles.y, 3);
		// each turn's view is from behind the current player's king
		Assert.True(persp.transform.position.z > 7f);
		Run("press Start", "wait 3");
		Assert.True(persp.transform.position.z < 0f);
		NoErrors();
	}

	[Fact]
	public void DestroyingTheOtherKingShowsTheVictoryAndItsClickGoesBackToTheTitle()
	{
		Harness.ToBoard();
		// Player 1's pawn 3 moves from (5, 1) to (5, 4), and two Starts bring the turn back to
		// player 1.
		Run("click grid 5 1", "click grid 5 4", "press Start", "wait 3", "press Start", "wait 3");
		Run("click grid 5 4", "click grid 5 5", "press Attack", "click grid 5 5");
		Piece king = PieceOf("player2 king");
		// With no shield and only 10 life left, one attack destroys the king.
		king.shield = 0;
		king.life = 10;
		Run("click grid 4 7", "wait 10");
		Assert.Null(Find("player2 king"));
		// Player 2's pawn 1, which was never attacked, is gone as well.
		Assert.Null(Find("player2 pawn 1"));
		Shows("announcement(Clone)", "[ Player 1 Victory ]");
		Run("click announcement(Clone)", "wait 1");
		Assert.Equal("a_title", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void TheScreenshotButtonWritesAnImage()
	{
		Harness.ToBoard();
		// Shot files end in the level name and _1.png, so files left from earlier runs are removed
		// first; otherwise the count below would not be one.
		string pattern = "*_" + Application.loadedLevelName + "_1.png";
		foreach (string old in Directory.GetFiles(".", pattern))
			File.Delete(old);
		Run("press Screenshot");
		string[] shots = Directory.GetFiles(".", pattern);
		Assert.Single(shots);
		// The runtime stub writes a black PNG of the screen's size, and the file is deleted after
		// the check.
		File.Delete(shots[0]);
	}
}
