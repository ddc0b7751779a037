/// <summary>
/// Keeps Micky in the ice world and hands over to the wearing-sweater loader once the
/// bring-them-home quest is assigned. Whether the use-fruit dialog has finished decides his state.
/// Before it, he stands at the chocolate spawn with the waiting-for-food behaviour. After it, he
/// sits idle with the chocolate spots hidden. A quest-assigned listener forces a loader check when
/// that quest arrives.
/// </summary>
public class SBA_Micky_WaitingForFood_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => typeof(SBA_Micky_WearingSweater_Loader).ToString();

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA4_GetMickyAndKwickyHome);

    protected override bool ActiveInStory => !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_MickyUseIconFruit);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        // Example: right after the hand-in, the use-fruit dialog is finished, so the else branch
        // runs even if the quest is not yet assigned.
        if(ActiveInStory)
        {
            Actor.State.SpawnPoint = "MickyIceWallChocolateSpawn";
            Actor.State.CurrentBehaviour = typeof(SBA_Micky_WaitingForFood).ToString();
        }
        else
        {
            Actor.State.SpawnPoint = "MickyIceWallIdle_SittingSpawn";
            Actor.State.CurrentBehaviour = typeof(SBA_MickyAndKwicky_NoMoreChocolateSpots).ToString();
        }
    }

    void Awake()
    {
        Lornevel.Messenger.AddListener<Lornevel.Story.QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDestroy()
    {
        Lornevel.Messenger.RemoveListener<Lornevel.Story.QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    /// <summary>
    /// Unlike the readiness property, this handler reacts at the moment of assignment rather than
    /// at the next evaluation.
    /// </summary>
    void OnQuestAssigned(Lornevel.Story.QuestMessageArgs args)
    {
        // If assigned quest is AA4_GetMickyAndKwickyHome
        if (args.quest.Id == 370)
            Actor.ForceLoaderCheck();
    }
}
