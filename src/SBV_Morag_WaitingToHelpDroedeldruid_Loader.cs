/// <summary>
/// Keeps Morag in the VernieDroedeldruidenCave scene until quest VA2_HelpDelton is completed, and
/// in the swamp afterwards, both at SpawnPointMorag with an empty behaviour and no click
/// parameters. The next loader comes from the NextStoryStateLoader override, and readiness waits on
/// quest VA5_FillFueltank being completed.
/// </summary>
public class SBV_Morag_WaitingToHelpDroedeldruid_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.QuestMan.IsCompleted(QuestId.VA2_HelpDelton);
        }
    }

    protected override string NextStoryStateLoader => "SBV_Morag_OnParty_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.VA5_FillFueltank);

    public override void SetActiveStoryState()
    {
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.VernieDroedeldruidenCave;
        }
        else
        {
            Actor.State.CurrentScene = GlobalNames.VernieSwamp;
        }

        Actor.State.SpawnPoint = "SpawnPointMorag";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
