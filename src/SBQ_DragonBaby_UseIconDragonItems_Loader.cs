/*
 * Keeps the baby dragon in its classroom nest running SBQ_DragonBaby_UseIconDragonItems until
 * QA3_NurseDragon is completed, then clears its behaviour and dialog. It hands over to
 * SBQ_DragonBaby_FlyingInDiningRoom_Loader once QA1_FixRacket is completed.
 */
using Lornevel;
using Lornevel.Story;

public class SBQ_DragonBaby_UseIconDragonItems_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return !GameController.Story.QuestMan.IsCompleted(QuestId.QA3_NurseDragon);
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
		this.Actor.State.SpawnPoint = "DragonBabySpawn";
		this.Actor.State.Prefab = "DragonBabyInNest";
		// Scene, spawn and prefab are set in both branches, so the dragon stays in the nest after
		// the quest ends.
		if (!this.ActiveInStory)
		{
			this.Actor.State.CurrentBehaviour = string.Empty;
			this.Actor.State.CurrentDialog = string.Empty;
		}
		else
		{
			this.Actor.State.CurrentBehaviour = "SBQ_DragonBaby_UseIconDragonItems";
		}
	}

	public override void SetNextStoryState()
	{
		this.Actor.State.Loader = "SBQ_DragonBaby_FlyingInDiningRoom_Loader";
		Lornevel.Story.StateSaveRequest.SaveState(this.Actor.State);
	}
}
