/*
 * Leaves the hamster cooking in the refectorium with no behaviour. Once the horrible potion recipe
 * quest is assigned, the loader is ready to move to the next stage.
 */
using Lornevel.Story;

public class SBA_HapHamster_StartAct3_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBA_HapHamster_WaitingForRecipe_Loader";

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsAssigned(QuestId.AA3_FindRecipeHorriblePotion);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
        Actor.State.SpawnPoint = "HapHamsterCookingSpawn";

        Actor.State.CurrentBehaviour = string.Empty;
    }
}
