/*
 * Keeps Alfons in the lava village running SBV_Alfons_UseIconWater until VA5_FixLeak is completed.
 * After that, dialog and behaviour are cleared, so Alfons stands idle. The party loader follows
 * once VA5_FillFueltank is completed.
 */
using Lornevel.Story;

public class SBV_Alfons_UseIconWater_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !GameController.Story.QuestMan.IsCompleted(QuestId.VA5_FixLeak); }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBV_Alfons_OnParty_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.VA5_FillFueltank); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "AlfonsPanicSpawn";
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            return;
        }
        // The sand-done dialog from the previous step stays as the current dialog while water is
        // still needed.
        Actor.State.CurrentDialog = DialogNames.VA5_AlfonsSandDone;
        Actor.State.CurrentBehaviour = "SBV_Alfons_UseIconWater";
    }
}
