/*
 * Sets Lycia up to take dream one as her use item. Using it removes the item and completes the
 * switched-on condition of the switch-on-Lycia quest, and completing that quest is this loader's
 * condition to advance.
 */
using Lornevel.Story;

public class SBP_Lycia_WaitingForDreamOne_Loader : StoryBehaviourLoader {

    protected override string NextStoryStateLoader => "SBP_Lycia_WantsToIntroduceHerself_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsCompleted(QuestId.PA1_SwitchOnLycia);

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "LyciaSpawn";
        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.UseIconItem = ActorId.DreamOne;
        parameters.ActionsOnItem.AddItemToRemove(ActorId.DreamOne);
        parameters.ActionsOnItem.SetConditionToComplete(QuestId.PA1_SwitchOnLycia, QuestConditions.PA1_SwitchOnLycia.SwitchedOnLycia);
        Actor.State.CurrentBehaviour = "SBP_Lycia_WaitingForDreamOne";
    }
}
