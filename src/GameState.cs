/// <summary>
/// Stages of a mini-game run by a BaseGameController: the intro until the first catch, play, and
/// the end.
/// </summary>
public enum GameState
{
    Intro,
    Playing,
    Ended,
}
