/*
 * Keeps the door at its abyss spawn running the oneliners behaviour until the underwater-gear
 * quest is completed. It then saves the actor under the openable-door loader.
 */
using Lornevel.Story;

public class SBA_DecompressionChamberDoor_Oneliners_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsCompleted(QuestId.AA1_FindUnderwaterGear);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.SpawnPoint = "DoorSpawn";
        Actor.State.CurrentBehaviour = "SBA_DecompressionChamberDoor_Oneliners";
    }

    /// <summary>
    /// As with the closed loader, the next loader's name is written into the actor state and saved
    /// directly.
    /// </summary>
    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBA_DecompressionChamberDoor_Openable_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
