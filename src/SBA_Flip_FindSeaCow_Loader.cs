/*
 * Places Flip at the Port Aquas idle spawn with the find-sea-cow quest dialog on click, and moves
 * on to the coffee loader once the calypso bar action plan quest is assigned. While the sea cow
 * quest is unassigned, the actor is highlighted and its dialog assigns that quest. Any
 * quest-assigned message makes the actor recheck its loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Flip_FindSeaCow_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader { get { return "SBA_Flip_WantsCoffee_Loader"; } }
    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsAssigned(QuestId.AA3_FindSeaCow);
        }
    }
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.AA3_DrawUpActionPlanCalypsoBar);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "FlipPortAquasIdleSpawn";
        Actor.State.Prefab = "Flip";
        var dsbp= ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        dsbp.OnClickDialog = DialogNames.AA3_FlipflopGiveQuestFindSeaCow;
         
        if (ActiveInStory)
        {
            // ActiveInStory is true inside this branch, so the highlight is on.
            dsbp.HighlightOnStart = ActiveInStory;
            dsbp.ActionsOnDialog.AddQuestToAssign(QuestId.AA3_FindSeaCow);
            dsbp.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }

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
        Actor.ForceLoaderCheck();
    }
}
