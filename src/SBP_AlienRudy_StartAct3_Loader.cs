/*
 * Removes the actor from every scene by clearing scene, spawn and behaviour until the wasilango
 * analysis quest is completed, then passes to the shrine panic loader.
 */
using Lornevel.Story;

public class SBP_AlienRudy_StartAct3_Loader : StoryBehaviourLoader
{
	
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.QuestMan.IsCompleted(QuestId.PA2_AnalyseWasilango);
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBP_AlienRudy_PanicAtMetsaShrine_Loader";
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = string.Empty;
		Actor.State.CurrentScene = string.Empty;
		Actor.State.CurrentBehaviour = string.Empty;
	}
}
