using Lornevel.Story;
using QuestId = QuestId;

/// <summary>
/// Teleports after the dialog and then rechecks the loader.
/// </summary>
public class SBQ_Sp0rn0s_RequestSolution : DefaultStoryBehaviour
{
    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        InitiateTeleport(Actor.ForceLoaderCheck);
    }
}
