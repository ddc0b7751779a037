/*
 * Sets up Najade receiving the metal trunk in the mechanic lab. Until AA1_SecureDangerousShip is
 * completed, she has a click dialog and an item dialog for the trunk, and using the trunk removes
 * it and completes the GaveTrunk condition. Afterwards her behaviour name is cleared. The loader
 * is ready for the feedback loader once AA1_StopHydira is assigned, and a quest-assigned listener
 * forces a loader check then.
 */
using Lornevel;
using Lornevel.Story;
public class SBA_Najade_ReadyToReceiveMetalTrunk_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.AA1_StopHydira);
        }
    }

    protected override bool ActiveInStory
    {
        get { return !QuestMan.IsCompleted(QuestId.AA1_SecureDangerousShip); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
        Actor.State.SpawnPoint = "NajadeMechaniclabIdleSpawn";

        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParams.OnClickDialog = DialogNames.AA1_NajadeOnClickMetalTrunk;
            behaviourParams.UseIconItem = ActorId.MetalTrunk;
            behaviourParams.OnItemDialog = DialogNames.AA1_NajadeUseIconMetalTrunk;
            // The completion of the trunk quest, checked here, is also what
            // SBA_MetalTrunk_Openable_Loader waits for before placing the trunk in the lab.
            behaviourParams.ActionsOnItem.AddItemToRemove(ActorId.MetalTrunk);
            behaviourParams.ActionsOnItem.SetConditionsToComplete(QuestId.AA1_SecureDangerousShip, QuestConditions.AA1_SecureDangerousShip.GaveTrunk);
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBA_Najade_FeedbackStopHydira_Loader"; }
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA1_StopHydira)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
