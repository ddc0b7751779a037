/// <summary>
/// Message names of the Planetapie story. Its cutscenes end through the shared cutscene
/// controller, so CutsceneEnded is the shared message.
/// </summary>
public static class Messages_planetapie
{
    public static readonly string CutsceneEnded = Messages.CutsceneEnded;
}
