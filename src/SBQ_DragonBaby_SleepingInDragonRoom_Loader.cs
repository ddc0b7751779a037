/*
 * Keeps the baby dragon idle in its classroom nest with no behaviour or dialog. It moves on to
 * SBQ_DragonBaby_UseIconDragonItems_Loader once QA3_NurseDragon is assigned.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_DragonBaby_SleepingInDragonRoom_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			// This is always true, so the idle setup below applies whenever this loader is
			// current.
			return true;
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsAssigned(QuestId.QA3_NurseDragon);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
		this.Actor.State.SpawnPoint = "DragonBabySpawn";
		this.Actor.State.CurrentBehaviour = string.Empty;
		this.Actor.State.CurrentDialog = string.Empty;
		this.Actor.State.Prefab = "DragonBabyInNest";
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_DragonBaby_UseIconDragonItems_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
