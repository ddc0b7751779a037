/*
 * Puts Speurneus in the Etcetera scene with an empty spawn point until a later act, then names the
 * act 2 loader. ActiveInStory returns false, and CurrentBehaviour is not assigned here.
 */
using Lornevel.Story;

public class SBA_Speurneus_VisitInEtCetera_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory
	{
		get
		{
			return false;
		}
	}

	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct > 1;
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Speurneus_StartAct2_Loader";
		}
	}

	public override void SetActiveStoryState()
	{
		base.Actor.State.CurrentScene = GlobalNames.EtceteraSceneName;
		base.Actor.State.SpawnPoint = string.Empty;
	}
}
