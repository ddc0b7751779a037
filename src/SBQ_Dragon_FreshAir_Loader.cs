/*
 * Always-active loader that puts the dragon at DragonSpawn in QuestieKwoetTowerExterior with
 * dialog QA5_DraakGenezen and the SBQ_Dragon_FreshAir behaviour, which starts that dialog on
 * click. Once QA5_FindGoldFoil completes, it hands the actor to the engine-part mission loader and
 * saves.
 */
using Lornevel.Story;

public class SBQ_Dragon_FreshAir_Loader : StoryBehaviourLoader 
{
    protected override bool ActiveInStory 
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour 
    {
        get { return GameController.Story.QuestMan.IsCompleted(QuestId.QA5_FindGoldFoil); }
    }

    public override void SetActiveStoryState() 
    {
        Actor.State.CurrentScene = GlobalNames.QuestieKwoetTowerExterior;
        Actor.State.SpawnPoint = "DragonSpawn";
        Actor.State.CurrentDialog = DialogNames.QA5_DraakGenezen;
        Actor.State.CurrentBehaviour = "SBQ_Dragon_FreshAir";
    }

    public override void SetNextStoryState() 
    {
        Actor.State.Loader = "SBQ_Dragon_GiveMissionMakeLastEnginePart_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
