/*
 * Leaves the returned sea lion idle at the dino spawn in the abyss with no behaviour until the
 * story reaches a later act.
 */
using Lornevel.Story;

public class SBA_SeaLion_Returned_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			// Strictly greater than 1, so act 2 is the first act that qualifies.
			return GameController.Story.CurrentAct > 1;
		}
	}
	protected override string NextStoryStateLoader { get { return "SBA_SeaLion_StartAct2_Loader"; } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
		Actor.State.SpawnPoint = "SeaLionDinoIdleSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
