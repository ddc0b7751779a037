/// <summary>
/// The stories by the names GameController.CurrentStoryName gives them (None without a profile),
/// followed by the story flags the scenes check.
/// </summary>
public enum Stories
{
    None,
    Dierie,
    Boomenie,
    Questie,
    Vernie,
    Aquarie,
    Planetapie,
    Concept03_ColorFinding,
    LondonHospital,
    Precept_08_Dragon,
    STORY_OPEN_LOGBOOK,
    STORY_FINISH
}
