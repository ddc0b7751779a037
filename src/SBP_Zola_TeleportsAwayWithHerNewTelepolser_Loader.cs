/*
 * Until act 3, places the actor at the shrine with the teleport-away behaviour while the
 * telepolser-for-Elov quest is not assigned. Once it is assigned, the actor stands at the dream
 * machine in NdotoKoloni with no behaviour.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Zola_TeleportsAwayWithHerNewTelepolser_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBP_Zola_StartAct3_Loader";
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct > 2;
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			return !QuestMan.IsAssigned(QuestId.PA2_GetTelepolserForElov);
		}
	}

	public override void SetActiveStoryState()
	{
		if (ActiveInStory)
		{
			Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
			Actor.State.SpawnPoint = "ZolaTabletShrineSpawn";
			Actor.State.CurrentBehaviour = "SBP_Zola_TeleportsAwayWithHerNewTelepolser";
		}
		else
		{
			Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
			Actor.State.SpawnPoint = "ZolaDreamerDreamMachineSpawn";
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
