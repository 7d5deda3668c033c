/*
 * When the selected square is an active rook's own square, it broadcasts "grid move select"
 * messages: code 0 for that square, and codes 1 and 2 for squares it can reach. The reachable
 * squares depend on which range yPieceAngle falls in. Code-1 squares need ap of at least moveCost1
 * and no move yet this turn; code-2 squares also need ap of at least moveCost2.
 */
using UnityEngine;
using Behave.Runtime;
internal class PieceRook : Piece
{

	protected override void PieceMovementSelect(float xSelectionLoc, float zSelectionLoc)
	{
			
			// Both coordinates must equal the piece's own and activePiece must be true; otherwise
			// nothing is broadcast.
			if (xPieceLoc == xSelectionLoc && zPieceLoc == zSelectionLoc && activePiece)
			{	
				// Offsets are computed once so each facing branch can pick from the same eight
				// neighbouring positions.
				float zPlus1 = zPieceLoc + 1;
				float zMinus1 = zPieceLoc - 1;
				float xPlus1 = xPieceLoc + 1;
				float xMinus1 = xPieceLoc - 1;
				float zPlus2 = zPieceLoc + 2;
				float zMinus2 = zPieceLoc - 2;
				float xPlus2 = xPieceLoc + 2;
				float xMinus2 = xPieceLoc - 2;
				// Called before the angle tests, which read yPieceAngle.
				FindAngle();
				// Code 0 marks the piece's own square and is sent whatever the ap or facing.
				Messenger<int, float, float>.Broadcast("grid move select", 0, xPieceLoc, zPieceLoc);
				// Example: piece at (3,5), angle 10, ap covering moveCost2 gives code 1 at (3,6),
				// (4,5), (2,5) and code 2 at (3,7), (5,5), (1,5), (3,4). Angles below 0 or from
				// 360 up match no branch, so only code 0 goes out.
				if ((yPieceAngle >= 0) && (yPieceAngle<45))
				{
					if (ap >= moveCost1 && hasMovedThisTurn == false)
					{
						Messenger<int, float, float>.Broadcast("grid move select", 1, xPieceLoc, zPlus1);//F
						Messenger<int, float, float>.Broadcast("grid move select", 1, xPlus1, zPieceLoc); //R
						Messenger<int, float, float>.Broadcast("grid move select", 1, xMinus1, zPieceLoc); //L
						// Nested inside the code-1 check, so code-2 squares appear only when that
						// condition also held. Each code-2 set holds three two-step squares plus
						// one single step opposite the facing.
						if (ap >= moveCost2)
						{
							Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, zPlus2); //FF
							Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus2, zPieceLoc); //RR
							Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus2, zPieceLoc); //LL
							Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, zMinus1); //B
						}
					}
				}
				else if ((yPieceAngle >= 45) && (yPieceAngle < 135))
				{
					if (ap >= moveCost1 && hasMovedThisTurn == false)
					{
						Messenger<int, float, float>.Broadcast("grid move select", 1, xPlus1, zPieceLoc); //R
						Messenger<int, float, float>.Broadcast("grid move select", 1, xPieceLoc, zPlus1); //F
						Messenger<int, float, float>.Broadcast("grid move select", 1, xPieceLoc, zMinus1); //B
						if (ap >= moveCost2)
						{
							Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus2, zPieceLoc); //RR
							Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, zPlus2); //FF
							Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, zMinus2);	//BB
							// Here the lone backward step is xMinus1, one square toward lower x.
							Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus1, zPieceLoc); //L
						}
					}
				}
				else if ((yPieceAngle >= 135) && (yPieceAngle<225))
				{
					
					if (ap >= moveCost1 && hasMovedThisTurn == false)
					{
						Messenger<int, float, float>.Broadcast("grid move select", 1, xPieceLoc, zMinus1);	//B
						Messenger<int, float, float>.Broadcast("grid move select", 1, xPlus1, zPieceLoc); //R
						Messenger<int, float, float>.Broadcast("grid move select", 1, xMinus1, zPieceLoc); //L
						if (ap >= moveCost2)
						{
							Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, zMinus2);	//BB
							Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus2, zPieceLoc); //RR
							Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus2, zPieceLoc); //LL
							Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, zPlus1); //F
						}
					}
				}
				else if ((yPieceAngle >= 225) && (yPieceAngle<360))
				{
					// Angles from 225 up to 360 all land here; this branch mirrors the 45 to 135
					// branch toward lower x.
					if (ap >= moveCost1 && hasMovedThisTurn == false)
					{
						Messenger<int, float, float>.Broadcast("grid move select", 1, xMinus1, zPieceLoc); //L
						Messenger<int, float, float>.Broadcast("grid move select", 1, xPieceLoc, zPlus1); //F
						Messenger<int, float, float>.Broadcast("grid move select", 1, xPieceLoc, zMinus1);	//B
						if (ap >= moveCost2)
						{
							Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus2, zPieceLoc); //LL
							Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, zPlus2); //FF
							Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, zMinus2);	//BB
							// The single step toward higher x is the square tagged code 2 in this
							// facing.
							Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus1, zPieceLoc); //R
						}
					}
				}
		}
	}
}
