// The menu level "a_title": only the objects, names, tags, components and inspector values that the
// menu scripts read. What a user clicks has a plain unique name: menu buttons by buttonID, captains
// by captainID, sectors by sectorID, variant labels "<sectorID> <n>", player markers "player 1" and
// "player 2", and "title". Art is a blank placeholder named for its field.
using System;
using System.Reflection;
using UnityEngine;
using static Parts;

public static class TitleLevel
{
	static readonly string[] captains = { "ko", "adira", "sorenson", "ramik", "xiel", "godwin", "fenton", "eam", "idichi", "none" };
	static readonly string[] sectors = { "open space", "kings forward", "ascension", "lost rooks", "regent knight", "bishops gambit", "cornered", "rift" };
	/// <summary>
	/// variants[s] is how many numbered labels sectors[s] gets, so both arrays keep the same length
	/// and order; sector 6 gets one label and sector 7 gets two.
	/// </summary>
	static readonly int[] variants = { 4, 4, 4, 4, 4, 4, 1, 2 };
	// Scenario names, five a sector in sector order (MenuManager's table of IDs); variants 1-4 are shown.
	static readonly string[] scenarios = {
		"Intercept Orders", "The Global Goal", "Hyper-Intense", "The Garden", "Tenement Ball",
		"Guerrilla", "Supply Lines", "Zeal", "The Godfather", "The Vigilante",
		"Gustwind", "King of the Hill", "Rogue", "One Destiny", "Noble Cause",
		"The Hitman", "Sweep", "Lifeboat", "Ordered Chaos", "South by Southeast",
		"Discord", "Rescue Op", "Metro", "Fueling the Fire", "Seventh Heaven",
		"Finale", "Balancing Act", "Home Turf", "Force of Habit", "Endless Skyway" };

	public static void Build()
	{
		GameObject manager = Make("menu manager", null, 0, 0, 0);
		manager.tag = "manager";
		manager.AddComponent<AudioSource>();
		MenuManager mm = Add<MenuManager>(manager);
		mm.hoverCaptainColor = new Color(1f, 0.6f, 0f, 1f);
		mm.selectedCaptainColor = new Color(1f, 1f, 0f, 1f);
		mm.hoverTextColor = Color.white;
		mm.onTextColor = new Color(0.4f, 0.8f, 1f, 1f);
		mm.offTextColor = Color.gray;
		mm.headerY = 8f;
		mm.length = 0.5f;
		mm.easeType = iTween.EasingType.easeInOutCubic;

		// The renderer only lets look show where the camera is (look lists what shows something).
		GameObject cam = Shape("menu camera", null, 0, 0, -20);
		cam.AddComponent<Camera>();
		MenuCamera mc = cam.AddComponent<MenuCamera>();
		mc.startYLoc = 10f;
		mc.startZLoc = -30f;
		mc.startXRot = 20f;
		mc.startTime = 3f;
		mc.transitionLength = 1f;
		mc.easeType = iTween.EasingType.easeInOutCubic;

		Add<SectorManager>(Make("sector manager", null, 0, 0, 0));
		StarManager stars = Make("star manager", null, 0, 0, 0).AddComponent<StarManager>();
		stars.showStars = true;
		// Makes four star fields and hands each one, by reflection, to the StarManager field
		// starFieldPrefab1 to starFieldPrefab4.
		for (int i = 1; i <= 4; i++)
		{
			GameObject field = Shape("star field " + i, null, 0, 0, 50);
			field.AddComponent<Stars>();
			field.active = false;
			Set(stars, "starFieldPrefab" + i, field);
		}
		AutoRotate planet = Shape("planet", null, 8, 2, 10).AddComponent<AutoRotate>();
		planet.speed = 10f;
		planet.yAxis = 1f;

		// title screen (0, 0), its help screens above it, settings below
		Text("title", 0, 6, "Space Chess", null).AddComponent<MenuTitle>();
		MenuBy by = Text("by", 0, 4, "", null).AddComponent<MenuBy>();
		by.byLine = "by the author";
		by.version = "version 1.0";
		// The title buttons stand in a column at x 0, from y 1.5 down to -6 in steps of 1.5. Back
		// and next at y 20 belong to the help screens, and fullscreen at -27 belongs to settings.
		Button("start", "Quick Start", 0, 1.5f, "");
		Button("vs", "Versus", 0, 0, "");
		Button("help", "Help", 0, -1.5f, "");
		Button("settings", "Settings", 0, -3, "");
		Button("author", "Author", 0, -4.5f, "");
		Button("quit", "Quit", 0, -6, "");
		Button("back", "Back", -6, 20, "");
		Button("next", "Next", 6, 20, "");
		Button("fullscreen", "Fullscreen", 0, -27, "");

		// captain select (40, 0): slots on MenuCaptainPlayer's grid, "none" (random) off it
		for (int i = 0; i < captains.Length; i++)
		{
			// When i < 9, column i / 3 and row i % 3 place the slot: i = 4 gives x 35.5, y 0, and
			// i = 8 gives x 41, y -4. Index 9 takes its own fixed spot.
			float x = (i < 9) ? new[] { 30f, 35.5f, 41f }[i / 3] : 46.34f;
			float y = (i < 9) ? new[] { 4f, 0f, -4f }[i % 3] : -6.5f;
			Shape(captains[i], null, x, y, 1).AddComponent<MenuCaptSelect>().captainID = captains[i];
		}
		for (int p = 1; p <= 2; p++)
			Shape("player " + p, null, 30, 4, 0).AddComponent<MenuCaptainPlayer>().playerID = p;
		Text("captain headline", 40, 9, "", null).AddComponent<MenuCaptainHeadline>().baseText = "Choose a Captain";
		Text("captain name", 52, 6, "Ko", null).AddComponent<MenuCaptain>();
		GameObject info = Text("captain info", 52, 3, "ko description", null);
		info.tag = "info";
		MenuCaptainInfo ci = info.AddComponent<MenuCaptainInfo>();
		foreach (FieldInfo f in Strings(typeof(MenuCaptainInfo)))
			if (f.Name.EndsWith("Desc"))
				f.SetValue(ci, f.Name.Replace("Desc", " description"));
		GameObject preview = Shape("captain preview", null, 52, -2, 0);
		// Add fills the Material field ko with a placeholder named "ko", and the preview's
		// renderer shows that one.
		preview.renderer.material = Add<MenuCaptainPreview>(preview).ko;
		Button("player back", "Player 1", 34, -9, "");
		Button("player next", "Player 2", 46, -9, "Sector Select");
		GameObject transfer = Make("menu transfer", null, 0, 0, 0);
		transfer.tag = "transfer";
		transfer.AddComponent<MenuTransfer>();

		// sector select (80, 0): the sector view slides in and out with the scenario view
		GameObject sectorView = Make("sector group", null, 80, -8.5f, 0);
		sectorView.AddComponent<MenuSectorGroup>().groupId = "sector";
		GameObject scenarioView = Make("scenario group", null, 80, -28.5f, 0);
		scenarioView.AddComponent<MenuSectorGroup>().groupId = "scenario";
		for (int s = 0; s < sectors.Length; s++)
		{
			// There are four sectors to a row, 5 apart: s % 4 gives x -12, -7, -2 or 3. The first
			// four take y 12 and the rest y 8, so s = 7 lands at (3, 8) inside the sector view.
			float x = -12 + (s % 4) * 5, y = (s < 4) ? 12 : 8;
			Shape(sectors[s], sectorView, x, y, 0).AddComponent<MenuSectorHighlight>().sectorID = sectors[s];
			// The map shares the highlight's x and y and sits one unit further along z.
			Shape(sectors[s] + " map", sectorView, x, y, 1).AddComponent<MenuSector>().sectorID = sectors[s];
			for (int v = 1; v <= variants[s]; v++)
				Text(sectors[s] + " " + v, -14 + v * 2, 16 - s * 2, v.ToString(), scenarioView).AddComponent<MenuSectorActive>().sectorID = sectors[s];
		}
		Add<MenuSectorPreview>(Shape("sector preview", null, 92, 4, 0));
		MenuSectorPreviewText title = Text("sector title", 92, 0, "Open Space 1", null).AddComponent<MenuSectorPreviewText>();
		foreach (FieldInfo f in Strings(typeof(MenuSectorPreviewText)))
			f.SetValue(title, Words(f.Name));
		MenuSectorInfo sectorInfo = Text("sector info", 92, -2, "", null).AddComponent<MenuSectorInfo>();
		foreach (FieldInfo f in Strings(typeof(MenuSectorInfo)))
		{
			// A field such as kingsForward3 loses its last character and becomes "kings forward",
			// which matches sector index k = 1. Its last digit gives n = 2, so it takes
			// scenarios[7], the third of that sector's five.
			string key = Words(f.Name.Substring(0, f.Name.Length - 1)).ToLower();
			int k = Array.IndexOf(sectors, key), n = f.Name[f.Name.Length - 1] - '1';
			// Only the first six sectors have scenario names (k < 6). A field for a later sector,
			// or one matching no sector, gets its own name spaced by Words.
			f.SetValue(sectorInfo, (k >= 0 && k < 6) ? scenarios[k * 5 + n] : Words(f.Name));
		}
		MenuSectorHeadline headline = Text("sector headline", 80, 9, "", null).AddComponent<MenuSectorHeadline>();
		headline.sectorText = "Choose a Sector";
		headline.scenarioText = "Choose a Scenario";
		MenuScenarioButton flip = Text("scenario button", 70, -9, "", null).AddComponent<MenuScenarioButton>();
		flip.buttonID = "scenario button";
		flip.onText = flip.clickText = "Scenarios";
		flip.hoverText = "> Scenarios <";
		flip.altText = flip.altClickText = "Sectors";
		flip.altHoverText = "> Sectors <";
		Button("randomSmall", "Random Small", 74, -11, "");
		Button("randomMedium", "Random Medium", 80, -11, "");
		Button("randomAll", "Random All", 86, -11, "");
		Button("play", "Play", 92, -9, "");
	}

	static GameObject Text(string name, float x, float y, string text, GameObject parent)
	{
		GameObject go = Shape(name, parent, x, y, 0);
		go.AddComponent<TextMesh>().text = text;
		return go;
	}

	/// <summary>
	/// Each menu button's object name is its buttonID. With an empty alt, altText is empty and
	/// altHoverText is "&gt;  &lt;".
	/// </summary>
	static void Button(string id, string label, float x, float y, string alt)
	{
		MenuTextButton b = Text(id, x, y, label, null).AddComponent<MenuTextButton>();
		b.buttonID = id;
		b.onText = b.clickText = label;
		b.hoverText = "> " + label + " <";
		b.altText = b.altClickText = alt;
		b.altHoverText = "> " + alt + " <";
	}

	/// <summary>
	/// Type.GetFields() returns only public fields, so private string fields are never filled.
	/// </summary>
	static FieldInfo[] Strings(Type type)
	{
		return Array.FindAll(type.GetFields(), f => f.FieldType == typeof(string));
	}

	/// <summary>
	/// GetField returns null for a name with no public field, and SetValue then throws a
	/// NullReferenceException.
	/// </summary>
	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field).SetValue(target, value);
	}

	// "kingsForward3" -> "Kings Forward 3"
	static string Words(string camel)
	{
		// Words needs a non-empty string, since camel[0] is read first. A space goes before each
		// capital and before the first digit of a run, so "openSpace12" becomes "Open Space 12".
		string s = char.ToUpper(camel[0]).ToString();
		for (int i = 1; i < camel.Length; i++)
			s += (char.IsUpper(camel[i]) || (char.IsDigit(camel[i]) && !char.IsDigit(camel[i - 1])) ? " " : "") + camel[i];
		return s;
	}
}
