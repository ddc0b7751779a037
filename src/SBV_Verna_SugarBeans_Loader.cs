/*
 * Offers the VA4_DistributeSugarBeans mission once VA4_GetFireproofSuit is completed: the
 * highlighted actor's click dialog assigns the quest and gives six SugarBeans and the
 * SugarReceiversList. When the quest is assigned the loader is ready, and SetNextStoryState
 * switches to SBV_Verna_SugarBeansInProgress_Loader and saves.
 */
using Lornevel.Story;

public class SBV_Verna_SugarBeans_Loader : StoryBehaviourLoader
{
    /// <summary>
    /// The loop calls AddItemToGive once per bean, six times.
    /// </summary>
    private static readonly int AmountOfSugarBeansNeeded = 6;

    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA4_GetFireproofSuit);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA4_DistributeSugarBeans);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "VernaSpawn";

        // Before the suit quest is completed, the actor stands in the village with string.Empty as
        // behaviour.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters dsbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        dsbp.HighlightOnStart = true;
        dsbp.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        dsbp.OnClickDialog = DialogNames.VA4_VernaGeeftMissieDoopsuiker;
        dsbp.ActionsOnDialog.AddQuestToAssign(QuestId.VA4_DistributeSugarBeans);
        dsbp.DisableHighlightOnDialog = true;

        // Add items
        for (int i = 0; i < AmountOfSugarBeansNeeded; ++i)
        {
            dsbp.ActionsOnDialog.AddItemToGive(ActorId.SugarBeans);
        }
        dsbp.ActionsOnDialog.AddItemToGive(ActorId.SugarReceiversList);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Verna_SugarBeansInProgress_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
