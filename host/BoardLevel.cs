// The game level that every mk_* and ms_* name loads (SectorManager picks the sky by the name): only the
// objects, names, tags, components and inspector values that the game scripts read. Art is a blank
// placeholder named for its field; prefabs are inactive templates.
//
// The board: cells "grid X Z", the play area x 0-7 by z 0-7 inside a ring of grid ends (x or z is -1 or 8).
// Player 1 stands at z 0 (rook x 2, knight 3, king 4, bishop 5) with pawns 1-4 at z 1 (x 1, 2, 5, 6), facing
// +z; player 2 mirrors it at z 7 and 6, facing -z. Destructables at the sides of the middle rows:
// asteroids of size 1 at (0, 2) and 2 at (7, 2), planetoids of size 3 at (0, 5) and 4 at (7, 5).
// Clickable: the cells; the GUI by object name (" GUI State Attack", "state attack", "end turn", "help",
// "menu", " GUI Stats HP Nameplate", "captain info button", "help overview", "menu quit", "quit title",
// "quit desktop", the victory "announcement(Clone)") and the HUD's buttons by texture name
// (attackStateHUD, moveStateHUD, rotateStateHUD, turnButtonHUD).
using System.Reflection;
using UnityEngine;
using static Parts;

public static class BoardLevel
{
	static readonly string[] backRow = { "rook", "knight", "king", "bishop" };
	static readonly int[] pawnColumns = { 1, 2, 5, 6 };
	// x, z and size of each destructable: sizes 1 and 2 are asteroids, 3 and 4 planetoids
	static readonly int[,] destructables = { { 0, 2, 1 }, { 7, 2, 2 }, { 0, 5, 3 }, { 7, 5, 4 } };
	static readonly string[] states = { "attack", "move", "rotate" };
	// PopupManager's board popups: field, PopupText id, object name, fixed text
	static readonly string[,] popups = {
		{ "lifeTextObj", "life", "popup life", "" }, { "shieldTextObj", "shield", "popup shield", "" },
		{ "shieldRechargeTextObj", "shield", "popup shield recharge", "" }, { "shieldMaxTextObj", "shield max", "popup shield max", "" },
		{ "costTextObj", "energy", "popup cost", "" }, { "energyTextObj", "energy", "popup energy", "" },
		{ "energyMaxTextObj", "energy max", "popup energy max", "" }, { "damageTextObj", "damage", "popup damage", "" },
		{ "damageUpTextObj", "damage up", "popup damage up", "" }, { "allyTextObj", "ally", "popup ally", "Ally" },
		{ "occupiedTextObj", "occupied", "popup occupied", "Occupied" }, { "objectiveTextObj", "objective", "popup objective", "Objective" } };
	static readonly string[] helpTopics = { "overview", "captains", "interface", "controls", "exit" };
	static readonly string[] helpTexts = {
		"Destroy the other player's king. Each turn a piece may move, attack and rotate once, paying energy.",
		"Each player picks a captain in the menu; the stats panel names the captain of the piece under the mouse.",
		"Top left: the stats of the piece under the mouse. Top right: the player, round, actions, help and menu.",
		"Move, Attack or Rotate picks the action: click a piece, then a lit cell. Start ends the turn; Escape opens the menu." };
	static readonly string[] menuPages = { "main", "options", "quit", "exit" };
	static readonly string[] menuTexts = { "Paused.", "Backspace hides the interface; Camera 1-3 switch the view.", "Leave the match?" };

	public static void Build()
	{
		GameObject manager = Make("manager", null, 0, 0, 0);
		manager.tag = "manager";
		GameManager gm = manager.AddComponent<GameManager>();
		gm.players = 2;
		gm.seeEnemyStats = true;
		gm.player1Color = C(0.2f, 0.5f, 1f);
		gm.player2Color = C(1f, 0.3f, 0.2f);
		gm.player3Color = C(0.3f, 0.9f, 0.3f);
		gm.player4Color = C(1f, 0.9f, 0.2f);
		gm.playerAttackSelectColor = C(1f, 0.6f, 0.6f);
		gm.playerMoveSelectColor = C(0.6f, 1f, 0.6f);
		gm.playerRotateSelectColor = C(0.6f, 0.8f, 1f);
		gm.playerOffColor = Color.gray;
		gm.playerHitColor = Color.magenta;
		gm.actionAttackColor = C(1f, 0.2f, 0.2f);
		gm.actionMoveColor = C(0.2f, 1f, 0.2f);
		gm.actionRotateColor = C(0.2f, 0.6f, 1f);
		gm.lifeFullColor = C(0f, 1f, 0f);
		gm.lifeEmptyColor = C(1f, 0f, 0f);
		gm.shieldFullColor = C(0f, 0.8f, 1f);
		gm.shieldEmptyColor = C(0.1f, 0.1f, 0.3f);
		gm.energyFullColor = C(1f, 1f, 0f);
		gm.energyEmptyColor = C(0.3f, 0.3f, 0f);
		gm.barOffColor = Color.gray;

		BoardManager bm = Add<BoardManager>(manager);
		bm.usePowerups = bm.usePowerupLight = true;
		bm.gridHeight = 0.1f;
		bm.gridEndHeight = 0.05f;
		bm.gridDestHeight = 0.4f;
		Add<SoundManager>(manager);
		manager.AddComponent<PieceManager>();
		HUD hud = Add<HUD>(manager);
		hud.hudSize = 20f;

		// popups; the same background template is the level's start background (bgPrefab)
		PopupManager pm = manager.AddComponent<PopupManager>();
		pm.lifeTextColor = gm.lifeFullColor;
		pm.shieldTextColor = gm.shieldFullColor;
		pm.energyTextColor = gm.energyFullColor;
		pm.damageTextColor = gm.actionAttackColor;
		pm.secondaryTextColor = Color.white;
		pm.backgroundType = "start";
		pm.flashLength = 0.25f;
		pm.length = 1f;
		pm.move = 0.5f;
		pm.easingType = iTween.EasingType.easeOutCubic;
		pm.scaleEasingType = iTween.EasingType.easeOutExpo;
		for (int i = 0; i < popups.GetLength(0); i++)
		{
			GameObject popup = Shape(popups[i, 2], null, 0, 0, 0);
			popup.active = false;
			popup.AddComponent<TextMesh>().text = popups[i, 3];
			popup.AddComponent<PopupText>().id = popups[i, 1];
			typeof(PopupManager).GetField(popups[i, 0]).SetValue(pm, popup);
		}
		pm.statePopupObj = Template("state popup");
		Label("", pm.statePopupObj, 0, 0, "").AddComponent<GUIStatePopup>();
		pm.announcementTextObj = Template("announcement");
		Label("", pm.announcementTextObj, 0, 0, "").AddComponent<GUIPopupAnnouncement>();
		pm.backgroundObj = gm.bgPrefab = Template("background");
		Panel("", pm.backgroundObj, 0.5f, 0.5f).gameObject.AddComponent<GUIBackground>();
		gm.guiStatsPrefab = StatsPanel();
		gm.guiPlayerHudPrefab = PlayerHud(gm);

		HelpManager hm = manager.AddComponent<HelpManager>();
		hm.easeType = iTween.EasingType.easeInOutCubic;
		hm.moveTime = 0.5f;
		hm.helpPrefab = Template("help screen");
		for (int i = 0; i < helpTopics.Length; i++)
		{
			string title = Title(helpTopics[i]);
			HelpTopic topic = Label("help " + helpTopics[i], hm.helpPrefab, hm.topicOffXLoc, 0.8f - 0.08f * i, title).AddComponent<HelpTopic>();
			topic.id = helpTopics[i];
			topic.hoverText = "> " + title + " <";
			if (i < helpTexts.Length)
				Label("help text " + helpTopics[i], hm.helpPrefab, hm.textOffXLoc, 0.5f, helpTexts[i]).AddComponent<HelpText>().id = helpTopics[i];
		}

		GUIMenuManager mm = manager.AddComponent<GUIMenuManager>();
		mm.easeType = iTween.EasingType.easeInOutCubic;
		mm.moveTime = 0.5f;
		mm.menuPrefab = Template("game menu");
		for (int i = 0; i < menuPages.Length; i++)
		{
			string title = Title(menuPages[i]);
			GUIMenuPage page = Label("menu " + menuPages[i], mm.menuPrefab, mm.pageOffXLoc, 0.8f - 0.08f * i, title).AddComponent<GUIMenuPage>();
			page.id = menuPages[i];
			page.hoverText = "> " + title + " <";
			if (i < menuTexts.Length)
				Label("menu text " + menuPages[i], mm.menuPrefab, mm.textOffXLoc, 0.5f, menuTexts[i]).AddComponent<GUIMenuText>().id = menuPages[i];
		}
		foreach (string quit in new[] { "quit title", "quit desktop" })
		{
			string text = "Quit to " + Title(quit.Substring(5));
			GUIMenuTextButton button = Label(quit, mm.menuPrefab, mm.textOffXLoc, (quit == "quit title") ? 0.4f : 0.32f, text).AddComponent<GUIMenuTextButton>();
			button.id = "quit";
			button.buttonID = quit;
			button.hoverText = "> " + text + " <";
		}

		// cameras: the rig follows the turn's king, facing away from its player's "up" (CameraTarget), so at rest it
		// stands on the board's middle turned round, with the cameras on player 1's side; the object tagged camera turns
		// the board popups
		GameObject rig = Make("camera target", null, 3.5f, 0, 3.5f);
		rig.transform.eulerAngles = new Vector3(0, 180, 0);
		rig.tag = "camera";
		CameraTarget target = rig.AddComponent<CameraTarget>();
		target.rotateTime = target.movementTime = 0.5f;
		target.turnRotateTime = target.turnMoveTime = 1f;
		target.rotationIncrement = 90f;
		target.startTime = 3f;
		target.startYLoc = 6f;
		target.startZLoc = 6f;
		target.easeType = target.turnEaseType = iTween.EasingType.easeInOutCubic;
		target.doStartAnimation = target.centerOnKing = true;
		target.panRate = 6f;
		target.panHoldRate = 0.5f;
		rig.AddComponent<CameraManager>();
		GameObject ortho = Lens(" cameraOrtho", rig, 12, 0, 90);
		ortho.camera.orthographic = true;
		CameraOrtho co = ortho.AddComponent<CameraOrtho>();
		co.zoomStandard = 6f;
		co.zoomInMax = 3f;
		co.zoomOutMax = 12f;
		co.zoomRate = 6f;
		CameraPersp cp = Lens(" cameraPersp", rig, 6, 6, 45).AddComponent<CameraPersp>();
		cp.yZoomInMax = 3f;
		cp.yZoomOutMax = 10f;
		// zooming in lowers and flattens the view and draws it back a little; zooming out raises and steepens it
		cp.zZoomInMax = 7f;
		cp.zZoomOutMax = 5f;
		cp.rotateMin = 30f;
		cp.rotateMax = 60f;
		cp.mousewheelScale = 1f;
		cp.shakeRate = 0.01f;
		CameraTwoThirds c3 = Lens(" cameraTwoThirds", rig, 8, 4, 60).AddComponent<CameraTwoThirds>();
		c3.fovStandard = 50f;
		c3.fovInMax = 30f;
		c3.fovOutMax = 80f;
		c3.fovRate = 20f;
		c3.shakeRate = 0.01f;

		GameObject lamp = Make("light", null, 3.5f, 10, 3.5f);
		lamp.AddComponent<Light>();
		LightManager lm = lamp.AddComponent<LightManager>();
		lm.attackStateColor = gm.actionAttackColor;
		lm.moveStateColor = gm.actionMoveColor;
		lm.rotateStateColor = gm.actionRotateColor;
		SectorManager sector = Add<SectorManager>(Make("sector manager", null, 0, 0, 0));
		foreach (FieldInfo f in typeof(SectorManager).GetFields())
			if (f.FieldType == typeof(Color))
				f.SetValue(sector, C(0.2f, 0.2f, 0.3f));

		// the powerup: Powerup and its light on the root, the shell shows its kind
		bm.powerupPrefab = Template("powerup");
		bm.powerupPrefab.AddComponent<Light>();
		Powerup powerup = Add<Powerup>(bm.powerupPrefab);
		powerup.powerupShell = Shape("powerupShell", bm.powerupPrefab, 0, 0, 0);
		powerup.hpAmount = 25;
		powerup.spAmount = 10;
		powerup.apAmount = 3;
		powerup.dmgAmount = 5;
		powerup.hpLightColor = gm.lifeFullColor;
		powerup.spLightColor = gm.shieldFullColor;
		powerup.apLightColor = gm.energyFullColor;
		powerup.dmgLightColor = gm.actionAttackColor;
		powerup.hpInfo = "Hull repair: +25 life.";
		powerup.spInfo = "Shield cell: +10 shield and shield max.";
		powerup.apInfo = "Energy cell: +3 energy and energy max.";
		powerup.dmgInfo = "Weapon upgrade: +5 damage.";

		// the board
		for (int x = -1; x <= 8; x++)
			for (int z = -1; z <= 8; z++)
			{
				GameObject cell = Shape("grid " + x + " " + z, null, x, 0, z);
				cell.tag = "grid";
				Grid grid = cell.AddComponent<Grid>();
				grid.isGridEnd = x < 0 || x > 7 || z < 0 || z > 7;
				for (int d = 0; d < destructables.GetLength(0); d++)
					if (destructables[d, 0] == x && destructables[d, 1] == z)
					{
						grid.isDestructable = true;
						grid.destructableSize = destructables[d, 2];
						grid.destructType = (grid.destructableSize <= 2) ? "Asteroids" : "Planetoid";
						grid.destructClass = (grid.destructableSize <= 2) ? "asteroid" : "planetoid";
						grid.gridInfo = grid.destructType + " of size " + grid.destructableSize + ": destroyed, it may leave a resource.";
					}
			}
		for (int p = 1; p <= 2; p++)
		{
			string owner = "player" + p;
			float back = (p == 1) ? 0 : 7, front = (p == 1) ? 1 : 6, facing = (p == 1) ? 0 : 180;
			for (int i = 0; i < backRow.Length; i++)
				MakePiece(owner, backRow[i], owner + " " + backRow[i], 2 + i, back, facing);
			for (int i = 0; i < pawnColumns.Length; i++)
				MakePiece(owner, "pawn", owner + " pawn " + (i + 1), pawnColumns[i], front, facing);
		}
	}

	// The stats panel (top left): GUIStats readouts by tag, bars and nameplates by name, captain and info.
	static GameObject StatsPanel()
	{
		GameObject stats = Template("GUI Stats");
		stats.AddComponent<GUIEnable>();
		Panel("stats bg", stats, 0.1f, -0.15f).gameObject.AddComponent<GUIStatsBG>();
		Add<GUIStatsCaptainIcon>(Panel("stats captain icon", stats, 0, 0).gameObject);
		Panel("stats captain tag", stats, 0, -0.05f).gameObject.AddComponent<GUIStatsCaptainTag>();
		string[] tags = { "ship", "capt", "hp", "sp", "ap", "dmg", "dmg" }, ids = { "", "", "", "", "", "dmg1", "dmg2" };
		for (int i = 0; i < tags.Length; i++)
		{
			GameObject text = Label("stats " + ((ids[i] == "") ? tags[i] : ids[i]), stats, 0.2f, -0.04f * i, " ");
			text.tag = tags[i];
			GUIStats readout = Add<GUIStats>(text);
			readout.id = ids[i];
			readout.offMat.color = Color.gray;
		}
		string[] plates = { "HP", "SP", "AP" }, fields = { "life", "shield", "energy" };
		for (int i = 0; i < plates.Length; i++)
		{
			float y = -0.1f - 0.04f * i;
			Add<GUIStatsText>(Label("stats " + fields[i], stats, 0.02f, y, Title(fields[i]))).field = fields[i];
			Panel(" GUI Stats " + plates[i] + " Nameplate", stats, 0, y).gameObject.AddComponent<GUIStatsNameplate>();
			GUITexture bar = Panel(" GUI Stats " + plates[i] + " Bar", stats, 0.08f, y);
			bar.pixelInset = new Rect(0, 0, 100, 8);
			bar.gameObject.AddComponent<GUIBar>().barWidthEmpty = 4f;
		}
		foreach (string state in states)
			Add<GUIStatsStateText>(Label("stats state " + state, stats, 0.02f + 0.06f * System.Array.IndexOf(states, state), -0.24f, Title(state))).stateID = state;
		Add<GUIStatsInfo>(Label("stats info", stats, 0.02f, -0.3f, " "));
		Panel("stats info bg", stats, 0.02f, -0.3f).gameObject.AddComponent<GUIStatsInfoBG>();
		GUIStatsCaptInfoButton info = Label("captain info button", stats, 0.02f, -0.28f, "").AddComponent<GUIStatsCaptInfoButton>();
		info.baseText = "Show Info";
		info.hoverText = "> Show Info <";
		info.clickText = "Hide Info";
		info.onText = "> Hide Info <";
		return stats;
	}

	// The player's HUD (top right): player, round, end turn, help, menu and the action buttons and texts.
	static GameObject PlayerHud(GameManager gm)
	{
		GameObject hud = Template("GUI Player HUD");
		hud.AddComponent<GUIEnable>();
		Label("current player", hud, 0, 0, "Player 1").AddComponent<GUICurrentPlayer>();
		Label("current round", hud, 0, -0.04f, "Round 1").AddComponent<GUICurrentRound>();
		Panel("player tag", hud, 0.02f, 0).gameObject.AddComponent<GUIPlayerTag>();
		Label("end turn", hud, 0, -0.08f, "End Turn ]").AddComponent<GUIEndTurn>();
		GUIHelp help = Label("help", hud, 0, -0.12f, "").AddComponent<GUIHelp>();
		help.onText = "Help ]";
		help.hoverText = "Help }";
		help.clickText = "Help »";
		GUIMenu menu = Label("menu", hud, 0, -0.16f, "").AddComponent<GUIMenu>();
		menu.onText = "Menu ]";
		menu.hoverText = "Menu }";
		menu.clickText = "Menu »";
		Panel("state bg", hud, -0.1f, -0.24f).gameObject.AddComponent<GUIStateBG>();
		Color[] colors = { gm.actionAttackColor, gm.actionMoveColor, gm.actionRotateColor };
		for (int i = 0; i < states.Length; i++)
		{
			string title = Title(states[i]);
			float x = -0.2f + 0.07f * i;
			Add<GUIButton>(Panel(" GUI State " + title, hud, x, -0.2f).gameObject);
			GUIStateKeys key = Add<GUIStateKeys>(Label("key " + states[i], hud, x, -0.24f, title.Substring(0, 1)));
			key.stateID = states[i];
			key.hoverText = title.Substring(0, 1) + " " + title;
			key.altText = "[" + title.Substring(0, 1) + "] " + title;
			GameObject text = Label("state " + states[i], hud, x, -0.28f, title);
			GUIStateText stateText = text.AddComponent<GUIStateText>();
			stateText.stateID = states[i];
			stateText.activeColor = Color.white;
			stateText.inactiveColor = Color.gray;
			stateText.stateOnColor = colors[i];
			stateText.stateOffColor = new Color(colors[i].r * 0.6f, colors[i].g * 0.6f, colors[i].b * 0.6f, 1f);
			text.AddComponent<GUISetStateOnClick>().SetState = states[i];
		}
		return hud;
	}

	// A piece of that kind and owner on x, z facing by the y angle.
	static void MakePiece(string owner, string kind, string name, float x, float z, float facing)
	{
		GameObject go = Shape(name, null, x, 0, z);
		go.tag = owner;
		// the mouse passes through a piece to the cell under it
		go.layer = 2;
		go.transform.eulerAngles = new Vector3(0, facing, 0);
		Piece piece = (Piece)go.AddComponent(typeof(Piece).Assembly.GetType("Piece" + Title(kind)));
		piece.pawnDiagonalMovement = piece.pawnLongMove = true;
	}

	// An inactive template for Instantiate.
	static GameObject Template(string name)
	{
		GameObject go = Make(name, null, 0, 0, 0);
		go.active = false;
		return go;
	}

	// A GUI text in viewport units (the template's own root when the name is empty).
	static GameObject Label(string name, GameObject parent, float x, float y, string text)
	{
		GameObject go = (name == "") ? parent : Make(name, parent, x, y, 0);
		go.AddComponent<GUIText>().text = text;
		return go;
	}

	static GUITexture Panel(string name, GameObject parent, float x, float y)
	{
		GameObject go = (name == "") ? parent : Make(name, parent, x, y, 0);
		GUITexture texture = go.AddComponent<GUITexture>();
		texture.texture = new Texture2D(64, 64) { name = go.name.Trim() };
		return texture;
	}

	// A camera of the rig, y up and z back from the rig's front, looking back over it tilted down by the angle.
	static GameObject Lens(string name, GameObject rig, float y, float z, float tilt)
	{
		GameObject go = Make(name, rig, 0, y, z);
		go.transform.localEulerAngles = new Vector3(tilt, 180, 0);
		go.AddComponent<Camera>();
		return go;
	}

	static Color C(float r, float g, float b)
	{
		return new Color(r, g, b, 1f);
	}

	static string Title(string word)
	{
		return char.ToUpper(word[0]) + word.Substring(1);
	}
}
