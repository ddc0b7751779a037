/// <summary>
/// Hides the time thief's thermos when this behaviour initialises.
/// </summary>
public class SBP_TimeThief_TimeThermosRemoved : StoryBehaviour
{
    protected override void DoInit()
    {
        TimeThief tt = GetComponent<TimeThief>();
        tt.HideTimeThermos();
    }
}
