/*
 * Turns a branch plus cemented ton into a duplicated Gnawpale actor, allowed only when the
 * backpack holds both tickets and a crowbar; the result stores the ids of its sources and is saved
 * straight away.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class GnawpaleCombiner : ActorCombiner
{
	[Tooltip("When combined, this actor changes into another one with this id")]
	public ActorId gnawpale = ActorId.Gnawpale;

	protected override bool CheckCanCombineWith(Actor other)
	{
		bool hasIngredients = GameController.Story.BackPack.ContainsActorByObjectId((int)ActorId.Tickets) && GameController.Story.BackPack.ContainsActorByObjectId((int)ActorId.Crowbar);
		if (!hasIngredients)
		{
			return false;
		}
		// The branch is recognised by its clone object name and the ton by its actorName, so
		// either actor may start the combine.
		bool combineBranchWithCementedTon = (gameObject.name == "CorrectBranch(Clone)" || other.ActorInstance.gameObject.name == "CorrectBranch(Clone)") && (gameObject.GetComponent<ActorInfo> ().actorName == "CementedTon" || other.ActorInstance.GetComponent<ActorInfo> ().actorName == "CementedTon");
		return hasIngredients && combineBranchWithCementedTon;
	}

	public override Actor CombineWith (Actor other)
	{
		Actor gnawpaleActor = GameController.Story.ActorMan.FindActorByObjectId(gnawpale);
		Actor result = GameController.Story.ActorMan.CreateDuplicate (gnawpaleActor.Id);
		// Source ids are saved into the new actor's state so later code can find what it was made
		// from.
		result.State.SetString ("cementedtonid", other.Id);
		result.State.SetString ("branchid", gameObject.GetComponent<ActorInfo> ().ActorId);
		new StateSaveRequest(result.State, false).Execute();
		return result;
	}
}
