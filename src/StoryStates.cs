/// <summary>
/// Act numbers as Story.CurrentAct gives them (1 while act 1 is being played, 6 after act 5).
/// </summary>
public static class StoryStates
{
	public const int Act3 = 3;
	public const int Act4 = 4;
}
