/*
 * Zarek step that hands out the white-cane mission. It is active only while QA5_HelpSpeurneus2 is
 * assigned, and ready once QA5_FindWhiteCane is assigned. It then names the use-icon loader as
 * next and saves.
 */
using Lornevel.Story;

public class SBQ_Zarek_GiveMissionFindWhiteCane_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => GameController.Story.QuestMan.IsAssigned(QuestId.QA5_HelpSpeurneus2);

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsAssigned(QuestId.QA5_FindWhiteCane);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "ZarekSpawn";

        // When inactive, Zarek still gets the edge scene and spawn, but no behaviour or dialog,
        // and no parameters are applied.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            return;
        }

        // Configures a click dialog whose actions give the blueprint and assign QA5_FindWhiteCane,
        // the quest IsReadyForNextBehaviour waits for. The highlight is on from the start and goes
        // off on the dialog.
        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.QA5_ZarekGeeftMissieBlindenstok;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parameters.HighlightOnStart = true;
        parameters.DisableHighlightOnDialog = true;
        parameters.ActionsOnDialog.AddItemToGive(ActorId.WhiteCaneBlueprint);
        parameters.ActionsOnDialog.AddQuestToAssign(QuestId.QA5_FindWhiteCane);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = nameof(SBQ_Zarek_UseIconWhiteCane_Loader);
        StateSaveRequest.SaveState(Actor.State);
    }
}
