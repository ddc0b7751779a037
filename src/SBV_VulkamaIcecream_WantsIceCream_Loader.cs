/*
 * Always active: the highlighted actor's click dialog assigns VA4_MakeFireIcecream. The loader is
 * ready once that quest is assigned, and then switches to
 * SBV_VulkamaIcecream_WaitingForIceCream_Loader and saves the state.
 */
using Lornevel.Story;

public class SBV_VulkamaIcecream_WantsIceCream_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA4_MakeFireIcecream);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "VulkamaIjs";
        Actor.State.CurrentScene = GlobalNames.VernieVolcano;

        DefaultStoryBehaviourParameters dsbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        dsbp.OnClickDialog = DialogNames.VA4_VulkamaIjsGeeftMissieVuurijs;
        // Unlike the cocktail and patent mission loaders, this one gives no item with the quest.
        dsbp.ActionsOnDialog.AddQuestToAssign(QuestId.VA4_MakeFireIcecream);

        dsbp.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;

        dsbp.HighlightOnStart = true;
        dsbp.DisableHighlightOnDialog = true;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_VulkamaIcecream_WaitingForIceCream_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
