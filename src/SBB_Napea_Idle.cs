using Lornevel.Story;

/// <summary>
/// Napea stands in place and speaks her oneliners once the waterfall mission is given.
/// </summary>
public class SBB_Napea_Idle : StoryBehaviour
{
    protected override bool PreLoadOneliners
    {
        get { return true; }
    }

    protected override void DoInit()
    {
        actorOneliners.enabled = true;
    }
}
