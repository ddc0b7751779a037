/*
 * Always-active loader for Oculientje that becomes ready once DA1_ReturnBinoculars is completed,
 * placing it in the Educa scene first and then moving it to the circus scene with the
 * InLoveAtParty behaviour.
 */
using Lornevel;
using Lornevel.Story;

public class SBD_Oculientje_AboutMonocle_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory { get { return true; } }
	public override bool IsReadyForNextBehaviour { get { return GameController.Story.QuestMan.IsCompleted(QuestId.DA1_ReturnBinoculars); } }
	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.EducaSceneName;
		Actor.State.SpawnPoint = "EducaOculientjeSpawn";
		Actor.State.CurrentBehaviour = "SBD_Oculientje_AboutMonocle";
		Actor.State.CurrentDialog = string.Empty;
	}
	public override void SetNextStoryState ()
	{
		Actor.State.Loader = string.Empty;
		Actor.State.CurrentScene = GlobalNames.DierieAct3CircusSceneName;
		Actor.State.SpawnPoint = "OculientjeSpawn";
		Actor.State.CurrentBehaviour = "SBD_Oculientje_InLoveAtParty";
		Actor.State.CurrentDialog = string.Empty;
		// The new state is saved right away, so the move to the circus scene persists.
		StateSaveRequest ssr = new StateSaveRequest(Actor.State, false);
		ssr.Execute();
	}
}
