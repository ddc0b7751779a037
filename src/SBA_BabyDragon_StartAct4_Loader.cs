/*
 * Keeps the baby dragon at its classroom spawn with no behaviour until the aquamarine extraction
 * quest is assigned.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_BabyDragon_StartAct4_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBA_BabyDragon_PlayingOnTheBeach_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return QuestMan.IsAssigned(QuestId.AA4_ExtractAquamarinesFromIce);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
		Actor.State.SpawnPoint = "DragonBabySpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}

	public override void SetNextStoryState()
	{
		// The prefab is swapped before the base call hands over, so the dragon carries the Aquarie
		// model into the following states.
		Actor.State.Prefab = "DragonBabyAquarie";
		base.SetNextStoryState();
	}
}
