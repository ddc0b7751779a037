/// <summary>
/// Kinds of piece on the Risky Rescue board: the player and the pieces that move along the lanes.
/// </summary>
public enum RRBoardPieceName
{
    Player,
    Dolphin,
    ToxicWaste,
    Puffin,
    SurfBoard,
}
