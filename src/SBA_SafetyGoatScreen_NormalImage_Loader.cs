/*
 * Story loader that shows the normal screen image in the lab. It becomes ready for the Hydira
 * loader once AA2_GetIngredientsAntidoteOnsen is assigned, and a QuestAssigned listener prompts
 * the loader re-check as soon as that happens.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_SafetyGoatScreen_NormalImage_Loader : StoryBehaviourLoader
{
    private const QuestId triggerQuest = QuestId.AA2_GetIngredientsAntidoteOnsen;
    
    protected override string NextStoryStateLoader => "SBA_SafetyGoatScreen_HydiraIsHere_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.AA2_GetIngredientsAntidoteOnsen);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
        Actor.State.SpawnPoint = "SafetyGoatScreen";

        Actor.State.CurrentBehaviour = "SBA_SafetyGoatScreen_NormalImage";
    }

    private void Awake()
    {
        // The subscription depends on the act at Awake time: at act 1 no listener is added, while
        // OnDestroy removes the handler either way.
        if (GameController.Story.CurrentAct >= 2)
        {
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        }
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        // Only the antidote ingredients quest triggers a re-check, and it matches the readiness
        // condition above.
        if (args.quest.Id == (int)QuestId.AA2_GetIngredientsAntidoteOnsen)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
