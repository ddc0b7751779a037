/*
 * Dragon loader, active once QA5_HelpSpeurneus2 is complete, that offers the engine-part mission
 * at DragonSpawn through a highlighted dialog. Finishing the dialog assigns two quests, and
 * because one of them is QA5_MakeLastEnginePart, that same dialog makes IsReadyForNextBehaviour
 * true and leads to the waiting loader.
 */
using Lornevel.Story;

public class SBQ_Dragon_GiveMissionMakeLastEnginePart_Loader : StoryBehaviourLoader 
{
    protected override bool ActiveInStory 
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA5_HelpSpeurneus2); }
    }

    public override bool IsReadyForNextBehaviour 
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.QA5_MakeLastEnginePart); }
    }

    public override void SetActiveStoryState() 
    {
        Actor.State.CurrentScene = GlobalNames.QuestieKwoetTowerExterior;
        Actor.State.SpawnPoint = "DragonSpawn";

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.QA5_DraakGeeftMissieMotoronderdeel;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        // Both quests are assigned by the one dialog; the first is the quest the readiness check
        // tests.
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.QA5_MakeLastEnginePart);
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.QA5_CollectLastEnginePartPieces);

        // The cured behaviour resets the dragon's skin to Normal before its base init.
        Actor.State.CurrentBehaviour = "SBQ_Dragon_Cured";
    }

    public override void SetNextStoryState() 
    {
        Actor.State.Loader = "SBQ_Dragon_WaitingTillLastPartMade_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
