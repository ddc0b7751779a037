/*
 * Puts the actor in the classroom with a highlighted QA3_MQGeeftMissieDraakje dialog that assigns
 * QA3_NurseDragon and gives ListDragonItems. ActiveInStory is always true, so the dialog is
 * configured whenever this loader runs. Readiness depends only on that quest being assigned, which
 * the dialog itself does, and after that the nurse loader is saved as next.
 */
using System.Diagnostics.CodeAnalysis;
using Lornevel.Story;

[SuppressMessage("ReSharper", "UnusedType.Global")]
public class SBQ_MadameQ_GiveMissionNurseDragon_Loader
    : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsAssigned(QuestId.QA3_NurseDragon);
    
    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        Actor.State.SpawnPoint = "MadameQSpawn";
        var parms = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parms.OnClickDialog = DialogNames.QA3_MQGeeftMissieDraakje;
        parms.HighlightOnStart = true;
        parms.DisableHighlightOnDialog = true;
        parms.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parms.ActionsOnDialog.AddQuestToAssign(QuestId.QA3_NurseDragon);
        parms.ActionsOnDialog.AddItemToGive(ActorId.ListDragonItems);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_MadameQ_NurseDragon_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
