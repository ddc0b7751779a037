/*
 * Keeps the stonefish idle out of the way in the Cave of Hydira, with no behaviour, until the
 * horrible potion recipe quest is assigned, then hands off to the recipe-location loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Stonefish_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsAssigned(QuestId.AA3_FindRecipeHorriblePotion); } }
    protected override string NextStoryStateLoader { get { return typeof(SBA_Stonefish_GiveLocationRecipeHorriblePotion_Loader).Name; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCaveOfHydira;
        Actor.State.SpawnPoint = "StoneFishOutofthewayIdleSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
