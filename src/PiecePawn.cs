/// <summary>
/// Broadcasts the active pawn's candidate squares in cost tiers when its own square is selected,
/// turning the pattern to match the angle read after FindAngle. Tier 1 is a single forward step.
/// Tier 2 adds two forward, one back and one to each side, with optional forward diagonals and
/// two-sideways squares gated by pawnDiagonalMovement and pawnLongSideMove. Tier 3 adds three
/// forward and two back when pawnLongMove is set. Each tier is nested in the one before, so higher
/// tiers need every lower cost as well as an unmoved piece.
/// </summary>
internal class PiecePawn : Piece
{
    protected override void PieceMovementSelect(float xSelectionLoc, float zSelectionLoc)
    {
        // Exact float equality against the selection, together with activePiece, gates the whole
        // method.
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
            // The three-step offsets serve only the tier 3 squares, and each facing branch uses
            // just one of them.
            var zPlus3 = zPieceLoc + 3f;
            var zMinus3 = zPieceLoc - 3f;
            var xPlus3 = xPieceLoc + 3f;
            var xMinus3 = xPieceLoc - 3f;
            FindAngle();
            // The own square is broadcast as tier 0 before any cost or move check.
            Messenger<int, float, float>.Broadcast("grid move select", 0, xPieceLoc, zPieceLoc);
            // Facing 0 up to 45 degrees means +z is forward: at (3,3) tier 1 is (3,4) and tier 2
            // is (3,5), (3,2), (4,3) and (2,3).
            if (yPieceAngle >= 0f && yPieceAngle < 45f)
            {
                if (ap >= moveCost1 && !hasMovedThisTurn)
                {
                    Messenger<int, float, float>.Broadcast("grid move select", 1, xPieceLoc, zPlus1);
                    // Tier 2 and everything after it stay inside this test, so a pawn short of
                    // moveCost2 shows only its single forward step.
                    if (ap >= moveCost2)
                    {
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, zPlus2);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, zMinus1);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus1, zPieceLoc);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus1, zPieceLoc);
                        // Diagonals are forward only: (4,4) and (2,4) from (3,3).
                        if (pawnDiagonalMovement)
                        {
                            Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus1, zPlus1);
                            Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus1, zPlus1);
                        }
                        // These are two squares sideways, across the facing axis: (5,3) and (1,3)
                        // from (3,3).
                        if (pawnLongSideMove)
                        {
                            Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus2, zPieceLoc);
                            Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus2, zPieceLoc);
                        }
                        // Needs ap to reach moveCost3, on top of moveCost2 and moveCost1 from the
                        // enclosing checks; from (3,3) this adds (3,6) and the two-back square
                        // (3,1).
                        if (ap >= moveCost3 && pawnLongMove)
                        {
                            Messenger<int, float, float>.Broadcast("grid move select", 3, xPieceLoc, zPlus3);
                            Messenger<int, float, float>.Broadcast("grid move select", 3, xPieceLoc, zMinus2);
                        }
                    }
                }
            }
            else if (yPieceAngle >= 45f && yPieceAngle < 135f)
            {
                // With +x forward the same shape is rotated: from (3,3) tier 1 is (4,3), and tier
                // 3 gives (6,3) and (1,3).
                if (ap >= moveCost1 && !hasMovedThisTurn)
                {
                    Messenger<int, float, float>.Broadcast("grid move select", 1, xPlus1, zPieceLoc);
                    if (ap >= moveCost2)
                    {
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus2, zPieceLoc);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus1, zPieceLoc);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, zPlus1);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, zMinus1);
                        if (pawnDiagonalMovement)
                        {
                            Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus1, zPlus1);
                            Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus1, zMinus1);
                        }
                        // Sideways here runs along z, giving (3,5) and (3,1) from (3,3).
                        if (pawnLongSideMove)
                        {
                            Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, zPlus2);
                            Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, zMinus2);
                        }
                        if (ap >= moveCost3 && pawnLongMove)
                        {
                            Messenger<int, float, float>.Broadcast("grid move select", 3, xPlus3, zPieceLoc);
                            Messenger<int, float, float>.Broadcast("grid move select", 3, xMinus2, zPieceLoc);
                        }
                    }
                }
            }
            else if (yPieceAngle >= 135f && yPieceAngle < 225f)
            {
                // Facing 135 to 225 degrees makes -z forward, so from (3,3) tier 1 is (3,2), the
                // diagonals are (4,2) and (2,2), and tier 3 is (3,0) and (3,5).
                if (ap >= moveCost1 && !hasMovedThisTurn)
                {
                    Messenger<int, float, float>.Broadcast("grid move select", 1, xPieceLoc, zMinus1);
                    if (ap >= moveCost2)
                    {
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, zMinus2);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, zPlus1);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus1, zPieceLoc);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus1, zPieceLoc);
                        if (pawnDiagonalMovement)
                        {
                            Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus1, zMinus1);
                            Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus1, zMinus1);
                        }
                        if (pawnLongSideMove)
                        {
                            Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus2, zPieceLoc);
                            Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus2, zPieceLoc);
                        }
                        if (ap >= moveCost3 && pawnLongMove)
                        {
                            Messenger<int, float, float>.Broadcast("grid move select", 3, xPieceLoc, zMinus3);
                            Messenger<int, float, float>.Broadcast("grid move select", 3, xPieceLoc, zPlus2);
                        }
                    }
                }
            }
            else if (yPieceAngle >= 225f && yPieceAngle < 360f && ap >= moveCost1 && !hasMovedThisTurn)
            {
                Messenger<int, float, float>.Broadcast("grid move select", 1, xMinus1, zPieceLoc);
                if (ap >= moveCost2)
                {
                    Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus2, zPieceLoc);
                    Messenger<int, float, float>.Broadcast("grid move select", 2, xPlus1, zPieceLoc);
                    Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, zPlus1);
                    Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, zMinus1);
                    if (pawnDiagonalMovement)
                    {
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus1, zPlus1);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xMinus1, zMinus1);
                    }
                    if (pawnLongSideMove)
                    {
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, zPlus2);
                        Messenger<int, float, float>.Broadcast("grid move select", 2, xPieceLoc, zMinus2);
                    }
                    if (ap >= moveCost3 && pawnLongMove)
                    {
                        // From (3,3) these are (0,3), three forward, and (5,3), two back.
                        Messenger<int, float, float>.Broadcast("grid move select", 3, xMinus3, zPieceLoc);
                        Messenger<int, float, float>.Broadcast("grid move select", 3, xPlus2, zPieceLoc);
                    }
                }
            }
        }
    }
}
