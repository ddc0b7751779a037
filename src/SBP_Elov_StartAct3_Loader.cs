/*
 * Chooses the actor's scene from the backpack: with the time travel machine design it stands in
 * the school scene, otherwise in NdotoKoloni. Both cases use the same spawn and no behaviour,
 * until act 4.
 */
using Lornevel.Story;

public class SBP_Elov_StartAct3_Loader : StoryBehaviourLoader
{	
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct > 3;
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.DesignTimeTravelMachine);
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBP_Elov_StartAct4_Loader";
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = ActiveInStory ? GlobalNames.PlanetapieCyrimexSchool : GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint = "ElovSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
