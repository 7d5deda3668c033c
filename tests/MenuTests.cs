// The menu from the start, driven by typed commands as the start is.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Eighteen level names whose order matters: the random-match theory checks the drawn level's
	/// index in this array, so randomMedium must land on 10 to 15 and randomAll on 0 to 17, and
	/// quick start checks only membership.
	/// </summary>
	static readonly string[] all = { "mk_openSpace1", "mk_openSpace2", "mk_openSpace3", "mk_kingsForward1", "mk_kingsForward2",
		"mk_kingsForward3", "mk_ascension1", "mk_ascension2", "mk_ascension3", "mk_lostRooks1", "mk_lostRooks2", "mk_lostRooks3",
		"mk_regentKnight1", "mk_regentKnight2", "mk_regentKnight3", "mk_bishopsGambit1", "mk_bishopsGambit2", "mk_bishopsGambit3" };

	/// <summary>
	/// Fails the test with an exception if no object of that name exists or it has no TextMesh,
	/// rather than returning null.
	/// </summary>
	static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

	// x y z of an object, rounded to hundredths
	static string At(string name)
	{
		// Rounding absorbs float drift from the camera glides, so 46.339998 prints as "46.34", and
		// whole values print bare, as in "0 0 -20".
		Vector3 p = GameObject.Find(name).transform.position;
		return Math.Round(p.x, 2) + " " + Math.Round(p.y, 2) + " " + Math.Round(p.z, 2);
	}

	/// <summary>
	/// The player number must be 1 or 2, giving the private instance fields captainP1 and captainP2
	/// on the object tagged "transfer"; any other number or a renamed field makes GetField return
	/// null and GetValue throw.
	/// </summary>
	static string Captain(int player)
	{
		MenuTransfer t = GameObject.FindGameObjectWithTag("transfer").GetComponent<MenuTransfer>();
		return (string)typeof(MenuTransfer).GetField("captainP" + player, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(t);
	}

	[Fact]
	public void TitleComesUp()
	{
		Harness.Boot();
		Harness.Run("wait 0.5");
		// Half a second in, the camera is still gliding in; by 3.5 seconds it must have settled at
		// the title position.
		Assert.NotEqual("0 0 -20", At("menu camera"));
		Harness.Run("wait 3");
		Assert.Equal("0 0 -20", At("menu camera"));
		Assert.True(Harness.Logged("Sound: introMusic"));
		// The skybox is one of a fixed set, and the test accepts any of them.
		Assert.Contains(RenderSettings.skybox.name, new[] { "DefaultSkybox", "KingsForwardSkybox", "AscensionSkybox", "BishopsGambitSkybox", "RegentKnightSkybox", "LostRooksSkybox" });
		Assert.Equal("a_title", Application.loadedLevelName);
		Assert.Contains("Space Chess", Harness.Shown("title"));
	}

	[Fact]
	public void VersusMovesToCaptainSelect()
	{
		Harness.Boot();
		Harness.Run("wait 1", "click vs", "wait 4");
		// The versus screen sits 40 units to the right of the title on the same camera height and
		// depth.
		Assert.Equal("40 0 -20", At("menu camera"));
	}

	[Fact]
	public void CaptainsFollowTheChoosingPlayer()
	{
		Harness.Boot();
		Harness.Run("wait 4", "click vs", "click adira", "wait 1");
		Assert.Equal("Player 1 Choose a Captain", Text("captain headline"));
		Assert.Equal(new[] { "Adira", "adira description" }, new[] { Text("captain name"), Text("captain info") });
		Assert.StartsWith("adira", GameObject.Find("captain preview").renderer.material.name);
		// Player 1's marker stays at 30 0 0 while that player chooses and after the choice passes
		// to player 2, whose marker is at 46.34 -6.5 0.
		Assert.Equal("30 0 0", At("player 1"));
		Harness.Run("click player next", "click none", "wait 1");
		Assert.Equal("Player 2 Choose a Captain", Text("captain headline"));
		// The "none" button shows the captain as Random, but the stored captain id is still
		// "none".
		Assert.Equal(new[] { "Random", "random description" }, new[] { Text("captain name"), Text("captain info") });
		Assert.StartsWith("noCaptain", GameObject.Find("captain preview").renderer.material.name);
		Assert.Equal("46.34 -6.5 0", At("player 2"));
		Assert.Equal("30 0 0", At("player 1"));
		Assert.Equal(new[] { "adira", "none" }, new[] { Captain(1), Captain(2) });
	}

	[Fact]
	public void NextBackAndStartSwitchThePlayer()
	{
		Harness.Boot();
		Harness.Run("wait 4", "click vs", "wait 1.5");
		// While player 1 is choosing, the back control is expected not to take the click.
		Assert.False(EnginePlayer.Click("player back"));
		// Start works as next here, moving the choice to player 2.
		Harness.Run("press Start");
		Assert.Equal("Player 2 Choose a Captain", Text("captain headline"));
		Harness.Run("click player back");
		Assert.Equal("Player 1 Choose a Captain", Text("captain headline"));
		Harness.Run("click player next");
		Assert.Equal("Player 2 Choose a Captain", Text("captain headline"));
		// Once player 2 is choosing, the next control's label names the sector screen as the next
		// step.
		Assert.Equal("> Sector Select <", Text("player next"));
		// Clicking player 1's marker goes back to that player's choice.
		Harness.Run("click player 1");
		Assert.Equal("Player 1 Choose a Captain", Text("captain headline"));
		// From player 1, two nexts pass player 2 and reach the sector screen at x 80.
		Harness.Run("click player next", "click player next", "wait 1.5");
		Assert.Equal("80 0 -20", At("menu camera"));
	}

	[Fact]
	public void SectorAndVariantSelect()
	{
		Harness.Boot();
		// Two Starts skip both captain choices, so the sector screen opens with both captains
		// unchosen.
		Harness.Run("wait 1", "click vs", "press Start", "press Start", "click kings forward");
		Assert.Equal(new[] { "Kings Forward 1", "Guerrilla" }, new[] { Text("sector title"), Text("sector info") });
		// Choosing variant 3 changes the title and info, while the variant 1 button keeps its
		// label "1".
		Harness.Run("click kings forward 3");
		Assert.Equal(new[] { "Kings Forward 3", "Zeal", "1" }, new[] { Text("sector title"), Text("sector info"), Text("kings forward 1") });
		Assert.Contains("texture=kingsForward3 ", Harness.Shown("sector preview"));
		Harness.Run("click rift 2");
		Assert.Contains("texture=rift2 ", Harness.Shown("sector preview"));
		// The scenario button toggles between the scenario and sector groups: showing scenarios
		// puts the scenario group at y -8.5 and moves the sector group down 20 units; pressing it
		// again brings the sector group back.
		Harness.Run("click scenario button", "wait 2");
		Assert.Equal("Choose a Scenario", Text("sector headline"));
		Assert.Equal(new[] { "80 -8.5 0", "80 -28.5 0" }, new[] { At("scenario group"), At("sector group") });
		Harness.Run("click scenario button", "wait 2");
		Assert.Equal("Choose a Sector", Text("sector headline"));
		Assert.Equal("80 -8.5 0", At("sector group"));
	}

	[Fact]
	public void PlayLoadsTheChosenLevelWithTheCaptains()
	{
		Harness.Boot();
		// Player 2 leaves the captain as none, yet by the time the level loads a captain has been
		// drawn, so the stored value is no longer "none".
		Harness.Run("wait 1", "click vs", "click adira", "press Start", "click none", "press Start", "click rift", "click rift 2", "press Start", "wait 0.5");
		Assert.Equal("ms_rift2", Application.loadedLevelName);
		Assert.Equal("adira", Captain(1));
		Assert.NotEqual("none", Captain(2));
		// The manager's announcement joins the two stored captain ids with " vs ".
		Assert.Equal("adira vs " + Captain(2), GameObject.FindGameObjectWithTag("manager").GetComponent<PopupManager>().announcement);
	}

	[Fact]
	public void QuickStartDrawsCaptainsAndSector()
	{
		Harness.Boot();
		Harness.Run("wait 1", "click start", "wait 1");
		Assert.Contains(Application.loadedLevelName, all);
		// Quick start draws both captains, so neither stays "none".
		Assert.DoesNotContain("none", new[] { Captain(1), Captain(2) });
	}

	[Theory]
	[InlineData("randomMedium", 10, 15)]
	[InlineData("randomAll", 0, 17)]
	public void RandomMatchDrawsWithinItsPair(string button, int min, int max)
	{
		// Each draw is random, so four fresh boots guard against one lucky pass; IndexOf gives -1
		// for a level outside the array, which also fails the range check.
		for (int i = 0; i < 4; i++)
		{
			Harness.Boot();
			Harness.Run("wait 1", "click " + button, "wait 1");
			int drawn = Array.IndexOf(all, Application.loadedLevelName);
			Assert.InRange(drawn, min, max);
		}
	}

	[Fact]
	public void HelpScreens()
	{
		Harness.Boot();
		Harness.Run("wait 4", "click help", "wait 1.5");
		// Help pages stack upward 27 units apart, so page three of the title's help is at y 81 and
		// back steps down one page.
		Assert.Equal("0 27 -20", At("menu camera"));
		Harness.Run("click next", "wait 1.5", "click next", "wait 1.5");
		Assert.Equal("0 81 -20", At("menu camera"));
		Harness.Run("click back", "wait 1.5");
		Assert.Equal("0 54 -20", At("menu camera"));
		// From the title's help, Start steps back a page at a time, so two presses from page two
		// return to the title.
		Harness.Run("press Start", "wait 1.5", "press Start", "wait 1.5");
		Assert.Equal("0 0 -20", At("menu camera"));
		Harness.Run("click vs", "click help", "wait 1.5");
		// Help opened from the versus screen uses its own stack at x 40.
		Assert.Equal("40 27 -20", At("menu camera"));
		Harness.Run("click next", "wait 1.5");
		Assert.Equal("40 54 -20", At("menu camera"));
		Harness.Run("click back", "wait 1.5");
		Assert.Equal("40 27 -20", At("menu camera"));
		// Going next past the last versus help page returns to the versus screen itself.
		Harness.Run("click next", "click next", "wait 1.5");
		Assert.Equal("40 0 -20", At("menu camera"));
		// Back pressed straight after opening help also leaves the camera on the versus screen.
		Harness.Run("click help", "click back", "wait 1.5");
		Assert.Equal("40 0 -20", At("menu camera"));
		// None of these clicks may hit an unhandled case, which shows up in the log as "No case
		// found".
		Assert.False(Harness.Logged("No case found"));
	}

	[Fact]
	public void SettingsAndFullscreen()
	{
		Harness.Boot();
		bool full = Screen.fullScreen;
		Harness.Run("wait 4", "click settings", "wait 1.5");
		// Settings sit one screen below the title.
		Assert.Equal("0 -27 -20", At("menu camera"));
		Harness.Run("click fullscreen");
		// Toggling fullscreen goes through Screen.SetResolution and flips whatever fullscreen
		// state the boot began with.
		Assert.True(Harness.Logged("Screen.SetResolution"));
		Assert.Equal(!full, Screen.fullScreen);
		Harness.Run("click back", "wait 1.5");
		Assert.Equal("0 0 -20", At("menu camera"));
	}

	[Fact]
	public void AuthorOpensTheSite()
	{
		Harness.Boot();
		Harness.Run("wait 1", "click author");
		// The author link opens the site through Application.OpenURL, which only appears in the
		// log here.
		Assert.True(Harness.Logged("Application.OpenURL http://www.author-site.example"));
	}

	[Fact]
	public void QuitGlidesBackAndEnds()
	{
		Harness.Boot();
		Harness.Run("wait 4", "click vs", "wait 1.5", "click quit", "wait 0.5");
		// Quit first glides back to the title with the back sound; the quit request comes only
		// after the glide, between 0.5 and 1.1 seconds after the click.
		Assert.False(EnginePlayer.quitRequested);
		Assert.True(Harness.Logged("Sound: backSound"));
		Harness.Run("wait 0.6");
		Assert.True(EnginePlayer.quitRequested);
		Assert.Equal("0 0 -20", At("menu camera"));
	}

	[Fact]
	public void TitleFlipsTheByLine()
	{
		Harness.Boot();
		Harness.Run("wait 1");
		Assert.Equal("by the author", Text("by"));
		// Each click on the title switches the by-line between the credit and the version, and
		// back again.
		Harness.Run("click title");
		Assert.Equal("version 1.0", Text("by"));
		Harness.Run("click title");
		Assert.Equal("by the author", Text("by"));
	}

	[Fact]
	public void ScreenshotWritesABlankImage()
	{
		// Earlier shots are deleted first so only this test's two files match the pattern.
		foreach (string old in Directory.GetFiles(".", "*_MainMenu_*.png"))
			File.Delete(old);
		Harness.Boot();
		Harness.Run("wait 1", "press Screenshot", "press Screenshot");
		// The names are sorted before the suffix checks, and the files are removed at the end so a
		// later run starts clean.
		string[] shots = Directory.GetFiles(".", "*_MainMenu_*.png").Select(Path.GetFileName).OrderBy(f => f).ToArray();
		Assert.Equal(2, shots.Length);
		Assert.EndsWith("_MainMenu_1.png", shots[0]);
		Assert.EndsWith("_MainMenu_2.png", shots[1]);
		foreach (string shot in shots)
			File.Delete(shot);
	}
}
