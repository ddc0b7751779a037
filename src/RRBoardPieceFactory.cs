/// <summary>
/// Builds board piece models by name: the player gets its own model and every other name goes
/// through the moving-piece switch.
/// </summary>
public static class RRBoardPieceFactory
{
    public static RRBoardPieceModel CreateBoardPiece(RRBoardPieceName pieceName)
    {
        // Defaults to lane 0 at z 0.
        return CreateBoardPiece(pieceName, 0, 0.0f);
    }

    public static RRBoardPieceModel CreateBoardPiece(RRBoardPieceName pieceName, int lane, float zPos)
    {
        if (pieceName == RRBoardPieceName.Player)
        {
            return new RRPlayerModel(lane, zPos);
        }

        // Non-player pieces built through this overload always move forward.
        return CreateMovingPiece(pieceName, lane, zPos, true);
    }

    public static RRMovingPieceModel CreateMovingPiece(RRBoardPieceName pieceName, int lane, float zPos, bool movingForward)
    {
        switch (pieceName)
        {
            case RRBoardPieceName.Dolphin: return new RRDolphinModel(lane, zPos, movingForward);
            case RRBoardPieceName.ToxicWaste: return new RRToxicWasteModel(lane, zPos, movingForward);
            case RRBoardPieceName.Puffin: return new RRPuffinModel(lane, zPos, movingForward);
            case RRBoardPieceName.SurfBoard: return new RRSurfboardModel(lane, zPos, movingForward);
            // Names without a case, Player included, return null here.
            default: return null;
        }
    }
}
