/*
 * Runs the pink-bucket behaviour while the help-Schubert quest is active. Otherwise it clears
 * behaviour and dialog, and picks oneliner group 1 once the racket quest is complete. Readiness is
 * constant false and SetNextStoryState is empty, so no further loader is set here.
 */
using UnityEngine;
using Lornevel;

using Lornevel.Story;

public class SBQ_Schubert_UseIconPink_Loader : StoryBehaviourLoader
{
	protected override bool ActiveInStory { get { return GameController.Story.QuestMan.IsActive(QuestId.QA2_HelpSchubert); } }
	public override bool IsReadyForNextBehaviour { get { return false; } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.QuestieLand;
		Actor.State.SpawnPoint = "SchubertSpawn";
		if (!ActiveInStory)
		{
			Actor.State.CurrentBehaviour = string.Empty;
			Actor.State.CurrentDialog = string.Empty;
			if(GameController.Story.QuestMan.IsCompleted(QuestId.QA1_FixRacket))
			{
				Actor.State.OnelinerGroup = 1;
			}
			return;
		}

		Actor.State.CurrentBehaviour = "SBQ_Schubert_UseIconPink";
		Actor.State.CurrentDialog = DialogNames.QA2_SchubertGeeftMissieRoos;
	}

	public override void SetNextStoryState()
	{
	}
}
