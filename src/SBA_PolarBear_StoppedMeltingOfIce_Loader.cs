/*
 * Leaves the polar bear idle in the ice world with no story behaviour, and reports ready once
 * AA4_GetMickyAndKwickyHome is completed. This class registers no listener, so it starts no
 * re-check when that quest completes.
 */
using Lornevel.Story;

public class SBA_PolarBear_StoppedMeltingOfIce_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_PolarBear_MakingIceCreams_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return QuestMan.IsCompleted(QuestId.AA4_GetMickyAndKwickyHome);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
		Actor.State.SpawnPoint = "IceBearIceCreamEmbankmentIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
