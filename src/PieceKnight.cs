/// <summary>
/// Offers the active knight's reachable squares when its own square is selected, broadcasting "grid
/// move select" with a cost tier and coordinates. The angle read after FindAngle chooses one of
/// four rotations of the same shape. Tier 1 is one step forward and one step back along the facing
/// axis. Tier 2 adds the two forward diagonals plus the two squares one to the side and two
/// forward.
/// </summary>
internal class PieceKnight : Piece
{
    protected override void PieceMovementSelect(float xSelectionLoc, float zSelectionLoc)
    {
        // Coordinates are compared exactly with ==, so only a selection equal to the stored
        // location, on the active piece, does anything.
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
            FindAngle();
            // Tier 0, the piece's own square, goes out before the ap and hasMovedThisTurn checks.
            Messenger<int, float, float>.Broadcast("grid move select", 0, xPieceLoc, zPieceLoc);
            // At (3,3) facing 0 to 45 degrees, tier 1 is (3,4) and (3,2), and tier 2 is (2,4),
            // (4,4), (2,5) and (4,5).
            if (yPieceAngle >= 0f && yPieceAngle < 45f)
            {
                if (ap >= moveCost1 && !hasMovedThisTurn)
                {
                    Messenger<int, float, float>.Broadcast("grid move select", 1, xPieceLoc, zPlus1);
                    Messenger<int, float, float>.Broadcast("grid move select", 1, xPieceLoc, zMinus1);
                    if (ap >= moveCost2)
                    {
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus1, zPlus1);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus1, zPlus1);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus1, zPlus2);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus1, zPlus2);
                    }
                }
            }
            else if (yPieceAngle >= 45f && yPieceAngle < 135f)
            {
                // With +x forward, at (3,3) tier 1 is (4,3) and (2,3), and tier 2 is (4,4), (4,2),
                // (5,4) and (5,2).
                if (ap >= moveCost1 && !hasMovedThisTurn)
                {
                    Messenger<int, float, float>.Broadcast("grid move select", 1, xPlus1, zPieceLoc);
                    Messenger<int, float, float>.Broadcast("grid move select", 1, xMinus1, zPieceLoc);
                    if (ap >= moveCost2)
                    {
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus1, zPlus1);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus1, zMinus1);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus2, zPlus1);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus2, zMinus1);
                    }
                }
            }
            else if (yPieceAngle >= 135f && yPieceAngle < 225f)
            {
                if (ap >= moveCost1 && !hasMovedThisTurn)
                {
                    Messenger<int, float, float>.Broadcast("grid move select", 1, xPieceLoc, zPlus1);
                    Messenger<int, float, float>.Broadcast("grid move select", 1, xPieceLoc, zMinus1);
                    if (ap >= moveCost2)
                    {
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus1, zMinus1);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus1, zMinus1);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus1, zMinus2);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus1, zMinus2);
                    }
                }
            }
            else if (yPieceAngle >= 225f && yPieceAngle < 360f && ap >= moveCost1 && !hasMovedThisTurn)
            {
                Messenger<int, float, float>.Broadcast("grid move select", 1, xMinus1, zPieceLoc);
                Messenger<int, float, float>.Broadcast("grid move select", 1, xPlus1, zPieceLoc);
                // Tier 2 here points toward -x; from (3,3) the far squares are (1,4) and (1,2).
                if (ap >= moveCost2)
                {
                    Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus1, zPlus1);
                    Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus1, zMinus1);
                    Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus2, zPlus1);
                    Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus2, zMinus1);
                }
            }
        }
    }
}
