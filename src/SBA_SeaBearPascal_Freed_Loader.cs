/*
 * Shows the freed sea bear at Port Aquas with the SeaBear prefab and a click dialog about the
 * animals, highlighted until that dialog is finished. It becomes ready for the flamingo quest
 * loader once AA3_DrawUpActionPlanCalypsoBar is assigned. A QuestAssigned listener calls
 * Actor.ForceLoaderCheck so that assignment is picked up.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_SeaBearPascal_Freed_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_SeaBearPascal_GivesQuestGetFlamingosOfStage_Loader"; }
    }

    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsAssigned(QuestId.AA3_DrawUpActionPlanCalypsoBar); } }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "SeaBearPortAquasIdleSpawn";
        // Replaces the SeaBearPetrified prefab that the act 3 start loader sets.
        Actor.State.Prefab = "SeaBear";

        var behaviourParam = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParam.OnClickDialog = DialogNames.AA3_PascalQAnimals;
        behaviourParam.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_PascalQAnimals);
        behaviourParam.DisableHighlightOnDialog = true;
    }
    
    protected void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }
    
    protected void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }
    
    /// <summary>
    /// Reacts to every assigned quest, not only the action plan quest; the readiness check alone
    /// decides whether anything changes.
    /// </summary>
    private void OnQuestAssigned(QuestMessageArgs args)
    {
        Actor.ForceLoaderCheck();
    }
}
