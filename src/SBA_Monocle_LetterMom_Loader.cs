/*
 * Sets up Monocle's letter-from-mom step in the corridor. The click dialog is always set. While
 * AA1_ReadLetterMom is unassigned, he is highlighted and the dialog assigns it. Readiness for the
 * music-box loader is AA1_FindMusicBox being assigned, a quest this loader does not assign.
 */
using Lornevel.Story;

public class SBA_Monocle_LetterMom_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !QuestMan.IsAssigned(QuestId.AA1_ReadLetterMom); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.AA1_FindMusicBox);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
        Actor.State.SpawnPoint = "MonocleActorSpawn";

        DefaultStoryBehaviourParameters behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.OnClickDialog = DialogNames.AA1_MonocleGivesQuestListenAudioLetterMom;

        if (ActiveInStory)
        {
            behaviourParams.HighlightOnStart = true;
            behaviourParams.DisableHighlightOnDialog = true;
            behaviourParams.ActionsOnDialog.AddQuestToAssign(QuestId.AA1_ReadLetterMom);
            // Once the letter quest is assigned, ActiveInStory is false, so later setups leave the
            // dialog without highlight or actions.
            behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBA_Monocle_FindMusicBox_Loader"; }
    }
}
