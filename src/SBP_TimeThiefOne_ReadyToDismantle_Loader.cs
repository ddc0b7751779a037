/*
 * Places the first time thief at its taken-down spawn and never advances. Until
 * PA2_DismantleTimeThermosOne is completed, default parameters make the Wrench give an
 * EmptyTimeThermos, complete the Dismantled condition and set ForceLoaderOnItem.
 */
using Lornevel.Story;

public class SBP_TimeThiefOne_ReadyToDismantle_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    protected override bool ActiveInStory
    {
        get { return !GameController.Story.QuestMan.IsCompleted(QuestId.PA2_DismantleTimeThermosOne); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "TimeThiefOneTakenDownSpawn";
        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.UseIconItem = ActorId.Wrench;
            parameters.ActionsOnItem.AddItemToGive(ActorId.EmptyTimeThermos);
            parameters.ActionsOnItem.SetConditionToComplete(QuestId.PA2_DismantleTimeThermosOne, QuestConditions.PA2_DismantleTimeThermosOne.Dismantled);
            parameters.ForceLoaderOnItem = true;
        }
        else
        {
            // Once the quest is completed, no item parameters are applied and the thermos-removed
            // behaviour is used instead.
            Actor.State.CurrentBehaviour = "SBP_TimeThief_TimeThermosRemoved";
        }
    }
}
