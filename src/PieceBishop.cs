/// <summary>
/// Lets the active bishop, when its own square is selected, announce its candidate squares by
/// broadcasting "grid move select" messages, each carrying a cost tier and grid coordinates. The
/// angle read after FindAngle picks one of four quadrants, so which diagonals count as forward
/// depends on the piece's rotation rather than on a fixed board side. Tier 1 squares need ap of at
/// least moveCost1 and no move yet this turn, and tier 2 squares are added only when ap also
/// reaches moveCost2.
/// </summary>
internal class PieceBishop : Piece
{
    protected override void PieceMovementSelect(float xSelectionLoc, float zSelectionLoc)
    {
        // Runs only for the active piece and only when the selection coordinates equal its stored
        // location exactly, since the floats are compared with ==; any other selection does
        // nothing.
        if (xPieceLoc == xSelectionLoc && zPieceLoc == zSelectionLoc && activePiece)
        {
            var zPlus1 = zPieceLoc + 1f;
            var zMinus1 = zPieceLoc - 1f;
            var xPlus1 = xPieceLoc + 1f;
            var xMinus1 = xPieceLoc - 1f;
            var zPlus2 = zPieceLoc + 2f;
            var zMinus2 = zPieceLoc - 2f;
            var xPlus2 = xPieceLoc + 2f;
            var xMinus2 = xPieceLoc - 2f;
            // FindAngle is called before any angle test, so the branches below read yPieceAngle
            // only after that call.
            FindAngle();
            // Tier 0 marks the piece's own square and is sent even when no move is affordable or
            // the piece has already moved.
            Messenger<int, float, float>.Broadcast("grid move select", 0, xPieceLoc, zPieceLoc);
            // Facing 0 up to 45 degrees treats +z as forward: at (3,3) tier 1 is (2,4) and (4,4),
            // and tier 2 adds (1,5), (5,5) and the backward diagonals (2,2) and (4,2).
            if (yPieceAngle >= 0f && yPieceAngle < 45f)
            {
                if (ap >= moveCost1 && !hasMovedThisTurn)
                {
                    Messenger<int, float, float>.Broadcast("grid move select", 1, xMinus1, zPlus1);
                    Messenger<int, float, float>.Broadcast("grid move select", 1, xPlus1, zPlus1);
                    // Nested inside the tier 1 check, so tier 2 squares also require moveCost1 and
                    // an unmoved piece.
                    if (ap >= moveCost2)
                    {
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus2, zPlus2);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus2, zPlus2);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus1, zMinus1);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus1, zMinus1);
                    }
                }
            }
            else if (yPieceAngle >= 45f && yPieceAngle < 135f)
            {
                if (ap >= moveCost1 && !hasMovedThisTurn)
                {
                    Messenger<int, float, float>.Broadcast("grid move select", 1, xPlus1, zPlus1);
                    Messenger<int, float, float>.Broadcast("grid move select", 1, xPlus1, zMinus1);
                    if (ap >= moveCost2)
                    {
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus2, zPlus2);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus2, zMinus2);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus1, zPlus1);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus1, zMinus1);
                    }
                }
            }
            else if (yPieceAngle >= 135f && yPieceAngle < 225f)
            {
                if (ap >= moveCost1 && !hasMovedThisTurn)
                {
                    Messenger<int, float, float>.Broadcast("grid move select", 1, xMinus1, zMinus1);
                    Messenger<int, float, float>.Broadcast("grid move select", 1, xPlus1, zMinus1);
                    if (ap >= moveCost2)
                    {
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus2, zMinus2);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus2, zMinus2);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus1, zPlus1);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus1, zPlus1);
                    }
                }
            }
            else if (yPieceAngle >= 225f && yPieceAngle < 360f)
            {
                if (ap >= moveCost1 && !hasMovedThisTurn)
                {
                    Messenger<int, float, float>.Broadcast("grid move select", 1, xMinus1, zPlus1);
                    Messenger<int, float, float>.Broadcast("grid move select", 1, xMinus1, zMinus1);
                    if (ap >= moveCost2)
                    {
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus2, zPlus2);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus2, zMinus2);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus1, zPlus1);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus1, zMinus1);
                    }
                }
            }
        }
    }
}
