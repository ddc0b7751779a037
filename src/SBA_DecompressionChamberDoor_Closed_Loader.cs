/*
 * Keeps the decompression chamber door at its abyss spawn with no behaviour. Once the
 * underwater-gear quest is assigned, it saves the actor under the oneliners loader.
 */
using Lornevel.Story;

public class SBA_DecompressionChamberDoor_Closed_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => GameController.Story.QuestMan.IsAssigned(QuestId.AA1_FindUnderwaterGear);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.SpawnPoint = "DoorSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    /// <summary>
    /// Writes the next loader's name into the actor state and saves it straight away.
    /// </summary>
    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBA_DecompressionChamberDoor_Oneliners_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
