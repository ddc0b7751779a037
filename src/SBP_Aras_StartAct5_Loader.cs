/*
 * Puts the actor at its dream machine spawn in the Ndoto colony with no behaviour. Once the school
 * invitation dialog has finished, it hands over to the end party loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Aras_StartAct5_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA5_SpeurneusInvitesYouToCyrimexschool); } }
	protected override string NextStoryStateLoader { get { return "SBP_Aras_EndParty_Loader"; } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
		Actor.State.SpawnPoint = "ArasDreamMachineSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
