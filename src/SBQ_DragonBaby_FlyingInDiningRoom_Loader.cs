/*
 * Terminal loader that always keeps the dragon baby at DragonBabySpawn in QuestieDiningRoom, built
 * from the DragonBabyInNest prefab with the flying behaviour; it never reports ready, so
 * SetNextStoryState is empty.
 */
using Lornevel.Story;

public class SBQ_DragonBaby_FlyingInDiningRoom_Loader : StoryBehaviourLoader 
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
		Actor.State.CurrentScene = GlobalNames.QuestieDiningRoom;
		Actor.State.SpawnPoint = "DragonBabySpawn";
        Actor.State.Prefab = "DragonBabyInNest";
        Actor.State.CurrentBehaviour = "SBQ_DragonBaby_FlyingInDiningRoom";
	}

	public override void SetNextStoryState() 
    {
    }
}
