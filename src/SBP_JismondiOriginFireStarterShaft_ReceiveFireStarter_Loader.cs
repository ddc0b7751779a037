/*
 * Keeps the shaft at a fixed scene and spawn. While the original-fire quest is open, it accepts
 * the fire starter and the stone as use items, removes both and completes conditions in three
 * quests.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_JismondiOriginFireStarterShaft_ReceiveFireStarter_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsCompleted(QuestId.PA2_ReturnOriginalFire);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondiOrigin;
        Actor.State.SpawnPoint = "JismondiOriginFireStarterShaftSpawn";
        // Scene and spawn are set before the branch so the shaft stays placed after the quest
        // completes; only the behaviour is emptied then.
        if(ActiveInStory)
        {
            DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.AddUseIconItem(ActorId.FireStarter);
            parameters.AddUseIconItem(ActorId.StoneOriginalFire);
            parameters.ActionsOnItem.AddItemToRemove(ActorId.FireStarter);
            parameters.ActionsOnItem.AddItemToRemove(ActorId.StoneOriginalFire);
            // A single item use completes conditions in three different quests at once.
            parameters.ActionsOnItem.SetConditionToComplete(QuestId.PA2_ReturnOriginalFire, QuestConditions.PA2_ReturnOriginalFire.Returned);
            parameters.ActionsOnItem.SetConditionToComplete(QuestId.PA3_AcceleratePlanet, QuestConditions.PA3_AcceleratePlanet.SolvedPlanetProblem);
            parameters.ActionsOnItem.SetConditionToComplete(QuestId.PA4_TurnStoneToFire, QuestConditions.PA4_TurnStoneToFire.TurnedToFire);
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
