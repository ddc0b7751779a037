/// <summary>
/// Oneliner groups of Napea.
/// </summary>
public class Oneliners_NapeaGroup
{
    public enum NodeGroup
    {
        Zero,
        One,
        Two
    }
}
