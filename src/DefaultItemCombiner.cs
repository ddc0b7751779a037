/*
 * Combines this actor with one specific item into a new actor copied from resultId, only when both
 * items are in the backpack and the other actor is that item. The duplicate's state stores the two
 * ingredients' Ids under keys made from their ActorIds plus "id".
 */
using UnityEngine;
using Lornevel.Story;


[RequireComponent(typeof(ActorInfo))]
public class DefaultItemCombiner : ActorCombiner{

	public ActorId combineItemId;
	public ActorId resultId;

	#region implemented abstract members of ActorCombiner

	protected override bool CheckCanCombineWith (Actor other)
	{
		BackPack bp = GameController.Story.BackPack;
		return bp.ContainsActorByObjectId (this.MyActor.ActorId) && bp.ContainsActorByObjectId(combineItemId) && other.ActorId == combineItemId;
	}

	public override Actor CombineWith (Actor other)
	{
		ActorManager actorMan = GameController.Story.ActorMan;
		Actor source = actorMan.FindActorByObjectId (this.resultId);
		Actor duplicate = actorMan.CreateDuplicate (source.Id, string.Empty, string.Empty, string.Empty);
		duplicate.State.SetString (this.MyActor.ActorId + "id", other.Id);
		duplicate.State.SetString (combineItemId + "id", this.MyActor.Id);

		return duplicate;
	}
	#endregion


}
