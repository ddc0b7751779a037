/*
 * Keeps the Kuurkweker in the aquatic lab running the printed-paper behaviour until the
 * make-antidote quest is assigned. The printed-paper click assigns that quest. The loader moves to
 * the act 3 loader at act 3.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_Kuurkweker_PrintedPaper_Loader : StoryBehaviourLoader
{
	public override bool IsReadyForNextBehaviour
	{
		get
		{
			return GameController.Story.CurrentAct >= 3;
		}
	}

	protected override string NextStoryStateLoader
	{
		get
		{
			return "SBA_Kuurkweker_StartAct3_Loader";
		}
	}

	protected override bool ActiveInStory
	{
		get
		{
			// Turns false after the paper click, so the next evaluation clears the behaviour.
			return !StoryBehaviourLoader.QuestMan.IsAssigned(QuestId.AA2_MakeAntidoteOnsen);
		}
	}

	public override void SetActiveStoryState()
	{
		this.Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
		this.Actor.State.SpawnPoint = "KuurkwekerSpawn";
		if (this.ActiveInStory)
		{
			this.Actor.State.CurrentBehaviour = "SBA_Kuurkweker_PrintedPaper";
		}
		else
		{
			this.Actor.State.CurrentBehaviour = string.Empty;
		}
	}
}
