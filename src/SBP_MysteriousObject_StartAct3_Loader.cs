/*
 * Keeps the MysteriousObject at its spawn in Metsa until PA3_IdentifyMysteriousObject is assigned.
 * Before the PA3_StigTalksArtefacts dialog has finished the object has no behaviour; after it,
 * clicking the object plays a dialog that assigns the quest. Listeners for that dialog ending and
 * for that quest being assigned force a loader evaluation, so both steps take effect as soon as
 * the message arrives.
 */
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Loader for the MysteriousObject before first generated dialog in Act3.
/// Wait for quest IdentifyMysteriousObject to be assigned.
/// </summary>
public class SBP_MysteriousObject_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsAssigned(QuestId.PA3_IdentifyMysteriousObject);

    /// <summary>
    /// Unlike the other loaders here, active means the triggering dialog has already finished, not
    /// that the quest is still pending.
    /// </summary>
    protected override bool ActiveInStory => GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA3_StigTalksArtefacts);

    protected override string NextStoryStateLoader => nameof(SBP_MysteriousObject_SeenMysteriousObject_Loader);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsa;
        Actor.State.SpawnPoint = "MysteriousObjectSpawn";

        // Only the inactive branch clears CurrentBehaviour; the active branch sets up parameters
        // through ApplyBehaviourParameters and leaves CurrentBehaviour unset here.
        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;
            parameters.OnClickDialog = DialogNames.PA3_StigGivesQuestMysteriousObject;
            parameters.ActionsOnDialog.AddQuestToAssign(QuestId.PA3_IdentifyMysteriousObject);
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
    
    // Event listeners ----
    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }
    
    private void OnQuestAssigned(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA3_IdentifyMysteriousObject)
        {
            Actor.ForceEvaluate(ActorEvaluationMethod.ForceLoader);
        }
    }
    
    /// <summary>
    /// The two handlers cover separate steps: this one makes the object clickable after Stig's
    /// talk, and the other moves past this loader once the quest is assigned.
    /// </summary>
    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.PA3_StigTalksArtefacts)
        {
            Actor.ForceEvaluate(ActorEvaluationMethod.ForceLoader);
        }
    }
}
