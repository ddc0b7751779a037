/*
 * Names of the game's Messenger messages. A sender and its listeners must use the same field to
 * reach each other.
 */
using UnityEngine;

public static class LekkendeLeidingMessages
{
    public static readonly string GameStarted = "LekkendeLeiding started";
    public static readonly string TryAgain = "LekkendeLeiding try again";
    public static readonly string GameOver = "LekkendeLeiding game over";
    public static readonly string GameWon = "LekkendeLeiding game won";
    public static readonly string LevelFailed = "LekkendeLeiding level failed";
    public static readonly string WaterStartedRunning = "LekkendeLeiding water started running";
    public static readonly string PiecePlaced = "LekkendeLeiding piece was places on board";
}
