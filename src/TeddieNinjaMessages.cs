/*
 * Broadcasters and listeners must use these same strings for Messenger to match them.
 */
using UnityEngine;
public static class TeddieNinjaMessages {
    public static readonly string GameStarted = "TeddieNinja started";
    public static readonly string GameOver = "TeddieNinja game over";
    public static readonly string GameWon = "TeddieNinja game won";
    public static readonly string LifeLost = "TeddieNinja life lost";
    public static readonly string ScoreChanged = "TeddieNinja score changed";
}
