/*
 * Runs the rope stage. Clicking replays the mill mission dialog. Using the rope removes it and
 * completes the Rope condition of QA1_HelpMarcus, which is exactly what IsReadyForNextBehaviour
 * checks before the loader moves to the millstone loader.
 */
using Lornevel;
using UnityEngine;
using Lornevel.Story;

public class SBQ_Marcus_WaitingForRope_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.GetQuest(QuestId.QA1_HelpMarcus).HasCompletedCondition(QuestConditions.QA1_HelpMarcus.Rope);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        Actor.State.SpawnPoint = "MarcusSpawn";

        var main = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        main.UseIconItem = ActorId.Rope;
        main.OnClickDialog = DialogNames.QA1_MarcusGeeftMissieMolen;
        // Using the rope plays the millstone mission dialog, which leads straight into the next
        // stage.
        main.OnItemDialog = DialogNames.QA1_MarcusGeeftMissieMaalsteen;
        main.ActionsOnItem.AddItemToRemove(ActorId.Rope);

        // Complete quest.
        main.ActionsOnItem.SetConditionsToComplete(QuestId.QA1_HelpMarcus, QuestConditions.QA1_HelpMarcus.Rope);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Marcus_WaitingForMillStone_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
