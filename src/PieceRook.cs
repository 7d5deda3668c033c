using UnityEngine;
using Behave.Runtime;
internal class PieceRook : Piece
{

	public PieceRook()
	{
	}
	/// <summary>
	/// Called with the selected square; only when it is this piece's own square and the piece is
	/// active are any highlights sent.
	/// </summary>
	protected override void PieceMovementSelect(float xSelectionLoc, float zSelectionLoc)
	{
			
			if (xPieceLoc == xSelectionLoc && zPieceLoc == zSelectionLoc && activePiece)
			{	
				float a = zPieceLoc + 1;
				float b = zPieceLoc - 1;
				float d = xPieceLoc + 1;
				float g = xPieceLoc - 1;
				float l = zPieceLoc + 2;
				float m = zPieceLoc - 2;
				float r = xPieceLoc + 2;
				float v = xPieceLoc - 2;
				FindAngle();
				// Tier 0 marks the piece's own square; it is sent before any move squares, even
				// when no move is affordable.
				Messenger<int, float, float>.Broadcast("grid move select", 0, xPieceLoc, zPieceLoc);
				// Facing is bucketed by yPieceAngle into four ranges; an angle below 0 or at 360
				// or above matches none, so only the own square is highlighted.
				if ((yPieceAngle >= 0) && (yPieceAngle<45))
				{
					// With ap below moveCost1, or after moving this turn, no move squares are
					// offered.
					if (ap >= moveCost1 && hasMovedThisTurn == false)
					{
						Messenger<int, float, float>.Broadcast("grid move select", 1, xPieceLoc, a);//F
						Messenger<int, float, float>.Broadcast("grid move select", 1, d, zPieceLoc); //R
						Messenger<int, float, float>.Broadcast("grid move select", 1, g, zPieceLoc); //L
						if (ap >= moveCost2)
						{
							Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, l); //FF
							Messenger<int, float, float>.Broadcast("grid move select", 2, r, zPieceLoc); //RR
							Messenger<int, float, float>.Broadcast("grid move select", 2, v, zPieceLoc); //LL
							// The single backward step is tier 2, so it needs ap >= moveCost2 like
							// the two-square moves.
							Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, b); //B
						}
					}
				}
				else if ((yPieceAngle >= 45) & (yPieceAngle < 135))
				{
					if (ap >= moveCost1 && hasMovedThisTurn == false)
					{
						Messenger<int, float, float>.Broadcast("grid move select", 1, d, zPieceLoc); //R
						Messenger<int, float, float>.Broadcast("grid move select", 1, xPieceLoc, a); //F
						Messenger<int, float, float>.Broadcast("grid move select", 1, xPieceLoc, b); //B
						if (ap >= moveCost2)
						{
							Messenger<int, float, float>.Broadcast("grid move select", 2, r, zPieceLoc); //RR
							Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, l); //FF
							Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, m);	//BB
							// Here the lone backward step is g, one square toward lower x.
							Messenger<int, float, float>.Broadcast("grid move select", 2, g, zPieceLoc); //L
						}
					}
				}
				else if ((yPieceAngle >= 135) && (yPieceAngle<225))
				{
					
					if (ap >= moveCost1 && hasMovedThisTurn == false)
					{
						Messenger<int, float, float>.Broadcast("grid move select", 1, xPieceLoc, b);	//B
						Messenger<int, float, float>.Broadcast("grid move select", 1, d, zPieceLoc); //R
						Messenger<int, float, float>.Broadcast("grid move select", 1, g, zPieceLoc); //L
						if (ap >= moveCost2)
						{
							Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, m);	//BB
							Messenger<int, float, float>.Broadcast("grid move select", 2, r, zPieceLoc); //RR
							Messenger<int, float, float>.Broadcast("grid move select", 2, v, zPieceLoc); //LL
							Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, a); //F
						}
					}
				}
				else if ((yPieceAngle >= 225) && (yPieceAngle<360))
				{
					if (ap >= moveCost1 && hasMovedThisTurn == false)
					{
						Messenger<int, float, float>.Broadcast("grid move select", 1, g, zPieceLoc); //L
						Messenger<int, float, float>.Broadcast("grid move select", 1, xPieceLoc, a); //F
						Messenger<int, float, float>.Broadcast("grid move select", 1, xPieceLoc, b);	//B
						if (ap >= moveCost2)
						{
							Messenger<int, float, float>.Broadcast("grid move select", 2, v, zPieceLoc); //LL
							Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, l); //FF
							Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, m);	//BB
							Messenger<int, float, float>.Broadcast("grid move select", 2, d, zPieceLoc); //R
						}
					}
				}
		}
	}
}
