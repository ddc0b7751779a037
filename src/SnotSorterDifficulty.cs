/// <summary>
/// Difficulty of the falling-object sorting games; it sets how far an object falls before the next
/// one appears.
/// </summary>
public enum SnotSorterDifficulty
{
    Easy,
    Medium,
    Hard,
}
