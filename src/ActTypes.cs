/// <summary>
/// Act numbers as Story.CurrentAct counts them.
/// </summary>
public static class ActTypes
{
    public const int Act4 = 4;
}
