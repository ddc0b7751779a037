/*
 * Last mining-spot loader, which never moves on: it keeps the spot in the ice world and, while the
 * aquamarine quest is incomplete, sets the use-your-dragon behaviour with the baby dragon prop as
 * its use-icon item. After the quest completes, the spot has no behaviour.
 */
using Lornevel.Story;

public class SBA_AquamarinesMiningSpot_UseYourDragon_Loader : StoryBehaviourLoader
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
            return !QuestMan.IsCompleted(QuestId.AA4_ExtractAquamarinesFromIce);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "AquamarinesMiningSpotSpawn";
        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParams.UseIconItem = ActorId.BabyDragonProp;
            Actor.State.CurrentBehaviour = "SBA_AquamarinesMiningSpot_UseYourDragon";
            behaviourParams.ForceLoaderOnItem = false;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
