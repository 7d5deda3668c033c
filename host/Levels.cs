// The levels that the engine player held as scenes: index 0 boots the title, "a_title" is the menu,
// and every game level name that MenuManager.GoToSector loads is built by the one board builder.
using UnityEngine;

public static class Levels
{
	public static readonly string[] gameLevels = {
		"mk_openSpace1", "mk_openSpace2", "mk_openSpace3", "mk_openSpace4",
		"mk_kingsForward1", "mk_kingsForward2", "mk_kingsForward3", "mk_kingsForward4",
		"mk_ascension1", "mk_ascension2", "mk_ascension3", "mk_ascension4",
		"mk_lostRooks1", "mk_lostRooks2", "mk_lostRooks3", "mk_lostRooks4",
		"mk_regentKnight1", "mk_regentKnight2", "mk_regentKnight3", "mk_regentKnight4",
		"mk_bishopsGambit1", "mk_bishopsGambit2", "mk_bishopsGambit3", "mk_bishopsGambit4",
		"ms_cornered1", "ms_rift1", "ms_rift2" };

	public static void Register()
	{
		EnginePlayer.RegisterLevel(0, () => new GameObject("StartUp").AddComponent<StartUp>());
		EnginePlayer.RegisterLevel("a_title", TitleLevel.Build);
		foreach (string name in gameLevels)
			EnginePlayer.RegisterLevel(name, BoardLevel.Build);
	}
}
