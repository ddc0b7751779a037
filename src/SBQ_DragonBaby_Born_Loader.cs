/*
 * Spawns the baby dragon in its nest in the initial scene with SBQ_DragonBaby_Born during act 3,
 * until QA3_BuyDragon is completed. That same completion hands over to
 * SBQ_DragonBaby_SleepingInDragonRoom_Loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_DragonBaby_Born_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.CurrentAct == 3 && !GameController.Story.QuestMan.IsCompleted(QuestId.QA3_BuyDragon);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsCompleted(QuestId.QA3_BuyDragon);
		}
	}

	public override void SetActiveStoryState()
	{
		// Outside act 3, or after the purchase, only the behaviour is cleared; scene, spawn and
		// prefab keep their earlier values.
		if (!this.ActiveInStory)
		{
			this.Actor.State.CurrentBehaviour = string.Empty;
			return;
		}
		this.Actor.State.CurrentScene = GlobalNames.InitiaSceneName;
		this.Actor.State.SpawnPoint = "DragonBabySpawn";
		this.Actor.State.CurrentBehaviour = "SBQ_DragonBaby_Born";
		this.Actor.State.Prefab = "DragonBabyInNest";
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_DragonBaby_SleepingInDragonRoom_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
