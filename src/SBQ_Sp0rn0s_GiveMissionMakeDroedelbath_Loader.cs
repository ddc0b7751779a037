/*
 * Once QA3_GeitGiesGeeftMissieSik2 has finished and QA3_MakeDroedelbath is not assigned, the actor
 * at SpeurneusSpawn in the classroom offers a highlighted dialog. That dialog assigns both
 * QA3_MakeDroedelbath and QA3_GetLillyFlowers, gives ListDroedelbath and forces a loader check.
 */
using System.Diagnostics.CodeAnalysis;
using Lornevel.Story;

[SuppressMessage("ReSharper", "UnusedType.Global")]
public class SBQ_Sp0rn0s_GiveMissionMakeDroedelbath_Loader 
    : StoryBehaviourLoader
{
    protected override bool ActiveInStory 
        => GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA3_GeitGiesGeeftMissieSik2)
           && !GameController.Story.QuestMan.IsAssigned(QuestId.QA3_MakeDroedelbath);

    /// <summary>
    /// Both quests must be assigned before the make-droedelbath loader is stored. For example, with
    /// only QA3_MakeDroedelbath assigned, this stays false.
    /// </summary>
    public override bool IsReadyForNextBehaviour 
        => GameController.Story.QuestMan.IsAssigned(QuestId.QA3_MakeDroedelbath)
            && GameController.Story.QuestMan.IsAssigned(QuestId.QA3_GetLillyFlowers);

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "SpeurneusSpawn";
        Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        // Before that earlier dialog finishes, the actor stands at the spawn with no behaviour.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }
        var parms = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parms.OnClickDialog = DialogNames.QA3_SpeurneusGeeftMissieDroedelbad;
        parms.HighlightOnStart = true;
        parms.DisableHighlightOnDialog = true;
        parms.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parms.ActionsOnDialog.AddQuestToAssign(QuestId.QA3_MakeDroedelbath);
        parms.ActionsOnDialog.AddQuestToAssign(QuestId.QA3_GetLillyFlowers);
        parms.ActionsOnDialog.AddItemToGive(ActorId.ListDroedelbath);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Sp0rn0s_MakeDroedelbath_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
