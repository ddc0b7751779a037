/*
 * Puts the actor at the origin entrance spawn in Jismondi with no behaviour. Once the school
 * invitation dialog has finished, it hands over to the end party loader.
 */
using Lornevel;

public class SBP_Elov_AtEntranceOrigin_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA5_SpeurneusInvitesYouToCyrimexschool); } }
	protected override string NextStoryStateLoader {get{return "SBP_Elov_EndParty_Loader";} }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		Actor.State.SpawnPoint = "ElovEntranceOriginSpawn";
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
