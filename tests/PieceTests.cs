// The pieces' jobs on the start's board: selecting and moving each kind, rotating, attacking a piece
// and the rules they rest on (destructables, powerups and a king's loss are in GameTests).
// Player 1 stands at z 0 (rook 2, knight 3, king 4, bishop 5) and z 1 (pawns at x 1, 2, 5, 6),
// facing +z; player 2 mirrors it at z 7 and 6.
using System.Linq;
using UnityEngine;
using Xunit;

public class PieceTests
{
	/// <summary>
	/// These are the texture offsets that Lit matches for a cell's look: the selected piece's own
	/// cell and three move tiers.
	/// </summary>
	const string own = "(0.375, 0.75)", move1 = "(0, 0.75)", move2 = "(0.125, 0.75)", move3 = "(0.25, 0.75)";

	static void EndTurn()
	{
		// Start ends the turn; the 2.5 seconds let the next turn take input.
		Harness.Run("press Start", "wait 2.5");
	}

	static Piece Named(string name)
	{
		GameObject go = GameObject.Find(name);
		// Returns null once the piece's object is gone, as the attack test relies on after a
		// destruction.
		return go ? go.GetComponent<Piece>() : null;
	}

	// The cells "X Z" whose texture offset shows that look, in order.
	static string Lit(string offset)
	{
		// Picks the "grid X Z (" lines whose look ends with the offset and keeps the text between
		// "grid " and the first " (", sorted and joined with commas, or "" if none match.
		return string.Join(",", EnginePlayer.Look().Where(l => l.StartsWith("grid ") && l.EndsWith("offset=" + offset))
			.Select(l => l.Substring(5, l.IndexOf(" (") - 5)).OrderBy(cell => cell));
	}

	// Player 1's pawn 2 steps to (2, 3), player 2 answers with that piece's move; round 2 begins.
	static void Approach(string from, string to)
	{
		// Approach leaves player 1's pawn 2 on 2 3 and starts round 2 on player 1's turn.
		Harness.Run("click grid 2 1", "click grid 2 3");
		EndTurn();
		Harness.Run("click grid " + from, "click grid " + to);
		EndTurn();
	}

	[Theory]
	[InlineData("player1 king", "4 0", "3 0,3 1,4 1,5 0,5 1", "", "", "4 1", 4)]
	[InlineData("player1 pawn 1", "1 1", "1 2", "0 1,1 0,1 3,2 1,2 2", "1 4", "1 4", 2)]
	[InlineData("player1 knight", "3 0", "3 1", "2 1,2 2,4 1,4 2", "", "4 2", 3)]
	[InlineData("player1 bishop", "5 0", "4 1,6 1", "3 2", "", "3 2", 3)]
	[InlineData("player1 rook", "2 0", "1 0,2 1,3 0", "0 0,2 2,4 0", "", "0 0", 3)]
	public void EachKindLightsItsCellsAndMovesForTheirCost(string piece, string cell, string tier1, string tier2, string tier3, string target, int apLeft)
	{
		Harness.ToBoard();
		Harness.Run("click grid " + cell);
		Assert.Equal(new[] { cell, tier1, tier2, tier3 }, new[] { Lit(own), Lit(move1), Lit(move2), Lit(move3) });
		Harness.Run("click grid " + target);
		// The expected position is built from the target cell, so "4 1" becomes "4, 0, 1" and is
		// compared with the first bracketed part of the shown line.
		Assert.Equal(target.Replace(" ", ", 0, "), Harness.Shown(piece).Split('(', ')')[1]);
		// Cost depends on the tier: pawn 1 starts with 5 points, and its jump to 1 4, a third-tier
		// cell, leaves 2.
		Assert.Equal(apLeft, Named(piece).ap);
		Assert.Equal("", Lit(move1) + Lit(move2));
	}

	[Fact]
	public void AMoveNeedsItsPointsAFreeCellAndComesOnceATurn()
	{
		Harness.ToBoard();
		Harness.Run("click grid 1 1", "click grid 2 1", "wait 0.1");
		// A move onto an occupied cell is refused and costs nothing.
		Assert.Equal(new[] { "", "5" }, new[] { Lit(move2), Named("player1 pawn 1").ap.ToString() });
		Assert.StartsWith("player1 pawn 1 (1, 0, 1)", Harness.Shown("player1 pawn 1"));
		Assert.Contains("Occupied", Harness.Shown("popup occupied(Clone)"));
		// With only 1 point, only the first tier lights.
		Named("player1 pawn 1").ap = 1;
		Harness.Run("click grid 1 1");
		Assert.Equal(new[] { "1 2", "" }, new[] { Lit(move1), Lit(move2) });
		Named("player1 pawn 1").ap = 0;
		Harness.Run("click grid 1 1", "click grid 1 1");
		Assert.Equal(new[] { "1 1", "" }, new[] { Lit(own), Lit(move1) });
		// Once a piece has moved this turn, selecting it again lights no move cells; the single
		// step cost pawn 3 one point.
		Harness.Run("click grid 5 1", "click grid 5 2", "click grid 5 2");
		Assert.Equal(new[] { "5 2", "" }, new[] { Lit(own), Lit(move1) });
		Assert.Equal(4, Named("player1 pawn 3").ap);
	}

	[Fact]
	public void RotatingTurnsToTheClickedSideOnceATurn()
	{
		Harness.ToBoard();
		Harness.Run("press Rotate", "click grid 4 0");
		// Rotate mode lights cells with two other offsets; clicking one turns the piece to face
		// it, and the king's points stay at 4.
		Assert.Equal(new[] { "3 0,5 0", "4 -1" }, new[] { Lit("(0, 0.625)"), Lit("(0.125, 0.625)") });
		Harness.Run("click grid 5 0");
		Assert.Equal(90f, GameObject.Find("player1 king").transform.eulerAngles.y);
		Assert.Equal(4, Named("player1 king").ap);
		// A second rotation in the same turn lights nothing, while switching back to Move restores
		// the king's move cells.
		Harness.Run("click grid 4 0");
		Assert.Equal("", Lit("(0, 0.625)") + Lit("(0.125, 0.625)"));
		Harness.Run("press Move");
		Assert.Equal("3 0,3 1,4 1,5 0,5 1", Lit(move1));
	}

	[Fact]
	public void AttacksTakeShieldThenLifeDownToDestructionAndANewRoundRecharges()
	{
		Harness.ToBoard();
		Approach("2 6", "2 4");
		Piece target = Named("player2 pawn 2");
		// An attack dealing 25 is traced here: the shield soaks 10 and the remaining 15 comes off
		// life, leaving 0 and 15 and leaving the attacking pawn 6 points.
		target.shield = 10;
		target.life = 30;
		Harness.Run("press Attack", "click grid 2 3");
		Assert.Equal("1 2,1 3,1 4,2 2,2 4,3 2,3 3,3 4", Lit("(0, 0.875)"));
		Harness.Run("click grid 2 4");
		Assert.Equal(new[] { 0, 15 }, new[] { target.shield, target.life });
		Assert.Contains(EnginePlayer.Look(), l => l.Contains("\"-10 S\""));
		Assert.Contains(EnginePlayer.Look(), l => l.Contains("\"-15 H\""));
		Assert.True(Harness.Logged("Sound: hitShield") && Harness.Logged("Sound: hitHull"));
		Assert.Equal(6, Named("player1 pawn 2").ap);
		EndTurn();
		EndTurn();
		// the new round gives points and recharges shields, each up to its maximum
		Assert.Equal(new[] { 10, 10, 10, 50 }, new[] { Named("player1 pawn 2").ap, target.ap, target.shield, Named("player2 king").shield });
		// The next attack, with the shield at 10 and life at 15, destroys the pawn, yet two
		// players are still alive because a lost pawn removes no player.
		Harness.Run("press Attack", "click grid 2 3", "click grid 2 4", "wait 0.1");
		Assert.Null(Named("player2 pawn 2"));
		Assert.True(Harness.Logged("Sound: destroyed"));
		Assert.Equal(2, GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().playersAlive);
	}

	[Fact]
	public void AnOwnPieceIsNotAttackedWithoutSelfAttack()
	{
		Harness.ToBoard();
		// Attacking one's own pawn changes neither side: the target keeps 100 life and 50 shield,
		// the attacker keeps 5 points, and an Ally popup appears.
		Harness.Run("press Attack", "click grid 1 1", "click grid 2 1");
		Assert.Equal(new[] { 100, 50, 5 }, new[] { Named("player1 pawn 2").life, Named("player1 pawn 2").shield, Named("player1 pawn 1").ap });
		Assert.Contains("text=\"Ally\"", Harness.Shown("popup ally(Clone)"));
	}
}
