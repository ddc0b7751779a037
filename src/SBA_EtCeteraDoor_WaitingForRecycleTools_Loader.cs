/// <summary>
/// Keeps the et cetera door in the corridor, giving it the waiting-for-tools behaviour until the
/// get-recycle-tools quest is completed and no behaviour after that. It hands over to the
/// aquamarines loader once the kosmon-mask use-icon dialog has been finished.
/// </summary>
public class SBA_EtCeteraDoor_WaitingForRecycleTools_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBA_EtCeteraDoor_AboutAquamarines_Loader"; } }
    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsCompleted(QuestId.AA3_GetRecycleTools);
        }
    }
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_ArasUseIconKosmonMask);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "EtCeteraDoorSpawn";
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;

        if (ActiveInStory)
        {
            Actor.State.CurrentBehaviour = "SBA_EtCeteraDoor_WaitingForRecycleTools";
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }


}
