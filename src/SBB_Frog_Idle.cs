/*
 * In act 4 with BA4_OstrichFoamEgg completed, switches the frog to oneliner group 1 and refreshes
 * the preloaded lines before enabling them.
 */
using Lornevel.Story;

public class SBB_Frog_Idle : StoryBehaviour
{
    protected override bool PreLoadOneliners
    {
        get { return true; }
    }

    protected override void DoInit()
    {
        if (GameController.Story.CurrentAct == 4 && GameController.Story.QuestMan.IsCompleted(QuestId.BA4_OstrichFoamEgg))
        {
            Actor.State.OnelinerGroup = 1;
            actorOneliners.Refresh();
        }

        actorOneliners.enabled = true;
    }
}
