/*
 * Polpo's antidote step: a click plays the give-antidote dialog and forces a loader check
 * afterwards. The actor is highlighted and the dialog gives the antidote only while it is not in
 * the backpack, so replays after that give nothing. The loader advances when the get-antidote
 * quest completes.
 */
using Lornevel.Story;

public class SBA_Polpo_AntidoteStonefish_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.AntidoteStonefish); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.AA1_GetAntidoteStonefish); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
		Actor.State.SpawnPoint = "PolpoAbyssIdleSpawn";

		var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.AA1_PolpoGivesAntidoteStonefish;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        if (ActiveInStory)
        {
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;
            parameters.ActionsOnDialog.AddItemToGive(ActorId.AntidoteStonefish);
        }
    }

    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_Polpo_AntidoteCompleted_Loader).Name; }
    }
}
