/*
 * Runs the rope-giving stage in the Q office, using the spawn without the rubble pile. While the
 * Rope condition of QA1_HelpMarcus is incomplete and no rope is in the backpack, clicking the
 * highlighted actor gives a rope. Otherwise no behaviour runs. The loader advances only after act
 * 2.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_MadameQ_GiveRope_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            var quest = GameController.Story.QuestMan.GetQuest(QuestId.QA1_HelpMarcus);
            // The backpack check stops a second rope from being given after the first is received
            // but before it is used on the quest.
            return !quest.HasCompletedCondition(QuestConditions.QA1_HelpMarcus.Rope) && 
                   !GameController.Story.BackPack.ContainsActorByObjectId(ActorId.Rope);
        }
    }

    public override bool IsReadyForNextBehaviour => GameController.Story.CurrentAct > 2;

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "QWorkSpawnWithoutRubblePile"; //removes rubble
        if (ActiveInStory)
        {
            var main = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            main.HighlightOnStart = true;
            main.OnClickDialog = DialogNames.QA1_MQGeefTouw;
            main.ActionsOnDialog.AddItemToGive(ActorId.Rope);
            main.DisableHighlightOnDialog = true;
            main.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else
        {
            // Make sure behaviour doesn't start at all.
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_MadameQ_BuyDragon_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
