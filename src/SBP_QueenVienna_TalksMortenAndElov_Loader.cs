/*
 * Gives the queen a click dialog at her throne that stays set after it is finished. Her highlight
 * and quest-giver icon last only until that dialog is done, and then the icon becomes inactive.
 * The loader reports ready for Act 4 once the current act is above 3.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_QueenVienna_TalksMortenAndElov_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct > 3;
        }
    }

    protected override string NextStoryStateLoader
    {
        get
        {
            return nameof(SBP_QueenVienna_StartAct4_Loader);
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA3_QueenViennaTalksMortenAndElov);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsaCyrimexschool;
        Actor.State.SpawnPoint = "QueenViennaThroneSpawn";

        var p = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        p.OnClickDialog = DialogNames.PA3_QueenViennaTalksMortenAndElov;

        // While the dialog is unfinished, playing it turns the highlight off and forces a loader
        // evaluation, after which ActiveInStory reads false and the else branch sets the icon
        // inactive.
        if (ActiveInStory)
        {
            p.HighlightOnStart = true;
            p.DisableHighlightOnDialog = true;
            p.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;
        }
        else
        {
            Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
        }
    }

    public override void SetNextStoryState()
    {
        // The icon is set inactive before the base transition runs.
        Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
        base.SetNextStoryState();
    }
}
