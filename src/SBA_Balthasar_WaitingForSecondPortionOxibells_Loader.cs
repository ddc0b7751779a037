/*
 * Keeps Balthasar on the cosmic mountain beach until act 5. While the save-Balthasar quest is
 * open, he is tired and accepts oxibells. Once the quest is completed, he sleeps with no
 * behaviour.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Balthasar_WaitingForSecondPortionOxibells_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader
	{
		get { return "SBA_Balthasar_StartAct5_Loader"; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.CurrentAct >= 5; }
	}

	protected override bool ActiveInStory
	{
		get
		{
			return !QuestMan.IsCompleted(QuestId.AA4_SaveBalthasar);
		}
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
		if (ActiveInStory)
		{
			Actor.State.SpawnPoint = "BalthasarBeachTiredSpawn";

			DefaultStoryBehaviourParameters p = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
			p.OnClickDialog = DialogNames.AA4_BalthasarOnClickOxibells;
			p.OnItemDialog = DialogNames.AA4_BalthasarUseIconOxibells;
			p.ForceLoaderOnItem = true;
			p.UseIconItem = ActorId.Oxibel;

			// Queues one removal per oxibell in Flip's AmountOfOxibells (5), matching the five
			// Flip's minigame gives, so a single use takes the whole portion.
			for (int i = 0; i < SBA_Flip_WantsToHelpAgainWithTheOxibells.AmountOfOxibells; i++)
			{
				p.ActionsOnItem.AddItemToRemove(ActorId.Oxibel);
			}

			// Completing this condition flips ActiveInStory to false, which selects the sleeping
			// branch.
			p.ActionsOnItem.SetConditionsToComplete(QuestId.AA4_SaveBalthasar, QuestConditions.AA4_SaveBalthasar.Saved);

			Actor.State.CurrentBehaviour = "SBA_Balthasar_WaitingForSecondPortionOxibells";
		}
		else
		{
			Actor.State.SpawnPoint = "BalthasarBeachSleepSpawn";
			Actor.State.OnelinerGroup = 1; // load next oneliner before start of Act5 already
			Actor.State.CurrentBehaviour = string.Empty;
		}

	}

	public override void SetNextStoryState()
	{
		// This undoes the group 1 set in the sleeping branch before the base call hands over.
		Actor.State.OnelinerGroup = 0;
		base.SetNextStoryState();
	}
}
