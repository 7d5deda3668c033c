/// <summary>
/// Broadcasts the selected active king's own square as tier 0 and, if ap reaches moveCost1 and it
/// has not moved this turn, all eight neighbouring squares as tier 1.
/// </summary>
internal class PieceKing : Piece
{
    protected override void PieceMovementSelect(float xSelectionLoc, float zSelectionLoc)
    {
        if (xPieceLoc == xSelectionLoc && zPieceLoc == zSelectionLoc && activePiece)
        {
            var zPlus1 = zPieceLoc + 1f;
            var zMinus1 = zPieceLoc - 1f;
            var xPlus1 = xPieceLoc + 1f;
            var xMinus1 = xPieceLoc - 1f;
            // There is no FindAngle call, because the king's pattern is the same in every facing,
            // and it never offers a tier 2 square.
            Messenger<int, float, float>.Broadcast("grid move select", 0, xPieceLoc, zPieceLoc);
            // Once hasMovedThisTurn is set, only the tier 0 square is sent.
            if (ap >= moveCost1 && !hasMovedThisTurn)
            {
                Messenger<int, float, float>.Broadcast("grid move select", 1, xPieceLoc, zPlus1);
                Messenger<int, float, float>.Broadcast("grid move select", 1, xPieceLoc, zMinus1);
                Messenger<int, float, float>.Broadcast("grid move select", 1, xPlus1, zPieceLoc);
                Messenger<int, float, float>.Broadcast("grid move select", 1, xMinus1, zPieceLoc);
                Messenger<int, float, float>.Broadcast("grid move select", 1, xMinus1, zPlus1);
                Messenger<int, float, float>.Broadcast("grid move select", 1, xMinus1, zMinus1);
                Messenger<int, float, float>.Broadcast("grid move select", 1, xPlus1, zPlus1);
                Messenger<int, float, float>.Broadcast("grid move select", 1, xPlus1, zMinus1);
            }
        }
    }
}
