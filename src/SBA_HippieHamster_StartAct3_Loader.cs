/*
 * Keeps the hamster idle at its bar spawn on Cosmic Mountain with no behaviour, until the horrible
 * potion recipe quest is completed and the mission-giving loader can follow.
 */
using Lornevel.Story;

public class SBA_HippieHamster_StartAct3_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.AA3_FindRecipeHorriblePotion);
        }
    }

    protected override string NextStoryStateLoader => "SBA_HippieHamster_GivesMissionMakeColorAgent_Loader";

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "HippieHamsterBarIdleStillSpawn";

        Actor.State.CurrentBehaviour = string.Empty;
    }
}
