/*
 * Final dragon loader at QuestieKwoetTowerExterior that never reports ready. Until
 * QA5_SiboldMotorOnderdeel finishes, the cured dragon repeats the engine-part mission dialog
 * without a highlight. After that it has no behaviour or dialog.
 */
using Lornevel.Story;

public class SBQ_Dragon_WaitingTillLastPartMade_Loader : StoryBehaviourLoader 
{
    protected override bool ActiveInStory 
    {
        get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_SiboldMotorOnderdeel) == false; }
    }

    public override bool IsReadyForNextBehaviour 
    {
        get { return false; }
    }

    public override void SetActiveStoryState() 
    {
        Actor.State.CurrentScene = GlobalNames.QuestieKwoetTowerExterior;
        Actor.State.SpawnPoint = "DragonSpawn";

        if (ActiveInStory == false)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            Actor.State.CurrentDialog = string.Empty;
            // After QA5_SiboldMotorOnderdeel, a completed QA1_FixRacket switches the dragon to
            // oneliner group 1; otherwise OnelinerGroup keeps its saved value.
            if (GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket))
            {
                Actor.State.OnelinerGroup = 1;
            }
        }
        else
        {
            DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.QA5_DraakGeeftMissieMotoronderdeel;
            parameters.HighlightOnStart = false;
            Actor.State.CurrentBehaviour = "SBQ_Dragon_Cured";
        }
    }

    public override void SetNextStoryState() 
    {
    }
}
