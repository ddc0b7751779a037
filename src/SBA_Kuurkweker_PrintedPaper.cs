/*
 * Shows the printed paper on the Kuurkweker and highlights it. The first click hides the paper,
 * assigns the ingredient and antidote-making quests, adds the antidote recipe to the backpack and
 * executes one state save request for all of it. It then triggers a loader check.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBA_Kuurkweker_PrintedPaper : StoryBehaviour
{
	protected override void DoInit()
	{
		this._kuurKwekerBehaviour = base.GetComponent<KuurKwekerBehaviour>();
		this._kuurKwekerBehaviour.ShowPaper(true);
		this.Actor.Highlighted = true;
	}

	protected override void OnClickInRange()
	{
		// _busy is never reset, so only the first click acts while this behaviour exists.
		if (!this._busy)
		{
			this._busy = true;
			this.Actor.Highlighted = false;
			this._kuurKwekerBehaviour.ShowPaper(false);
			StateSaveRequest ssr = new StateSaveRequest();
			QuestManager questMan = GameController.Story.QuestMan;
			ActorManager actorMan = GameController.Story.ActorMan;
			// Both assignments and the recipe go into one request, and the single Execute call
			// saves them together.
			questMan.AssignQuest(QuestId.AA2_GetIngredientsAntidoteOnsen, ssr, null);
			questMan.AssignQuest(QuestId.AA2_MakeAntidoteOnsen, ssr, null);
			Actor actor = actorMan.FindActorByObjectId(ActorId.RecipeAntidoteOnsen);
			actor.AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
			ssr.Execute();
			this.Actor.ForceLoaderCheck();
		}
	}

	private bool _busy;

	private KuurKwekerBehaviour _kuurKwekerBehaviour;
}
