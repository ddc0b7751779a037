/*
 * Keeps Speurneus reading in the office with the intro behaviour until the find-underwater-gear
 * quest is assigned, then names the underwater-gear loader next.
 */
using Lornevel.Story;

public class SBA_Speurneus_Intro_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA1_FindUnderwaterGear);
		}
	}

	public override void SetActiveStoryState()
	{
		base.Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
		base.Actor.State.SpawnPoint = "SpeurneusNavigatiaReadingSpawn";
		base.Actor.State.CurrentBehaviour = "SBA_Speurneus_Intro";
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Speurneus_UnderwaterGear_Loader";
		}
	}
}
