/*
 * Story loader that keeps the actor at Cosmic Mountain while the clear water quest runs. Until
 * AA2_ClearWaterOnsen is completed, the actor stands next to the onsen with an antidote click
 * dialog; after that it sits in the jacuzzi with no behaviour. A QuestCompleted listener
 * re-initializes the actor when that quest completes. Readiness for the act 3 loader depends only
 * on the story act.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Sibold_WaitingForAntidoteOnsen_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_Sibold_StartAct3_Loader";
    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct >= 3;
    protected override bool ActiveInStory => !QuestMan.IsCompleted(QuestId.AA2_ClearWaterOnsen);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        if (ActiveInStory)
        {
            Actor.State.SpawnPoint = "SiboldNextToOnsenIdleSpawn";
            DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.AA2_SiboldOnclickAntidoteOnsen;
        }
        else
        {
            Actor.State.SpawnPoint = "SiboldOnsenJacuzziSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA2_ClearWaterOnsen)
        {
            // Calls ForceInitialize rather than ForceLoaderCheck: completing the quest flips
            // ActiveInStory while IsReadyForNextBehaviour stays tied to act 3.
            Actor.ForceInitialize();
        }
    }
}
