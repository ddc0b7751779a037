/*
 * Terminal loader that always places the vegetable bath at VegetableBathSpawn in
 * QuestieTreasureRoom with SBQ_VegetableBathBehaviour; it never reports ready, so
 * SetNextStoryState does nothing.
 */
using Lornevel.Story;

public class SBQ_VegetableBathBehaviour_Loader : StoryBehaviourLoader 
{
    protected override bool ActiveInStory 
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour 
    {
        get { return false; }
    }

    public override void SetActiveStoryState() 
    {
        Actor.State.SpawnPoint = "VegetableBathSpawn";
        Actor.State.CurrentScene = GlobalNames.QuestieTreasureRoom;
        Actor.State.CurrentBehaviour = "SBQ_VegetableBathBehaviour";
    }

    public override void SetNextStoryState() 
    {
    }
}
