/*
 * First abyss state for Polpo: highlighted, and a click plays the mystery dialog. That dialog
 * assigns the solve-mystery and listen-tape quests, runs SBA_Polpo_Intro's tape hand-out and
 * forces a loader check. The check then finds the listen-tape quest assigned and moves on to the
 * gave-tape loader.
 */
using Lornevel.Story;

public class SBA_Polpo_Intro_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.AA1_ListenAudioTapeKosmonMQ); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
		Actor.State.SpawnPoint = "PolpoAbyssIdleSpawn";

        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
	    parameters.HighlightOnStart = true;
        parameters.OnClickDialog = DialogNames.AA1_PolpoGivesQuestSolveMysteryAquarie;
	    parameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA1_SolveMysteryAquaria);
	    parameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA1_ListenAudioTapeKosmonMQ);
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        Actor.State.CurrentBehaviour = typeof(SBA_Polpo_Intro).Name;
    }

    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_Polpo_GaveTape_Loader).Name; }
    }
}
