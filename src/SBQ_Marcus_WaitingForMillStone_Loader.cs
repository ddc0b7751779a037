/*
 * Runs the millstone stage. Clicking plays the millstone mission dialog. Using the crush stone
 * removes it, assigns QA1_FetchFlourSacks and completes the Millstone condition of QA1_HelpMarcus.
 * The loader is always active and moves to flour sacks when QA1_HelpMarcus is completed.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_Marcus_WaitingForMillStone_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.QA1_HelpMarcus);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieVillage;
        Actor.State.SpawnPoint = "MarcusSpawn";

        var main = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        main.OnClickDialog = DialogNames.QA1_MarcusGeeftMissieMaalsteen;
        main.UseIconItem = ActorId.CrushStone;
        // The item dialog is the flour-sack mission dialog, because using the stone is also what
        // assigns that quest.
        main.OnItemDialog = DialogNames.QA1_MarcusGeeftMissieZakken;
        main.ActionsOnItem.AddItemToRemove(ActorId.CrushStone);
        main.ActionsOnItem.AddQuestToAssign(QuestId.QA1_FetchFlourSacks);

        // Complete quest.
        main.ActionsOnItem.SetConditionsToComplete(QuestId.QA1_HelpMarcus, QuestConditions.QA1_HelpMarcus.Millstone);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_Marcus_WaitingForFlourBags_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
