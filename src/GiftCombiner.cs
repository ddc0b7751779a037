/*
 * Combines a gift actor with wrapping paper into a new duplicate of a configured wrapped actor,
 * which records both source ids in its state.
 */
using UnityEngine;
using Lornevel.Story;

public class GiftCombiner : ActorCombiner {

	[Tooltip("When wrapped, this actor changes into another one with this id")]
	public ActorId wrappedActorId = ActorId.WrappedDragonGift;

	protected override bool CheckCanCombineWith(Actor other) {
		// Combining is allowed only with wrapping paper whose WrappingPaper component has a
		// non-empty DrawingWorkId.
		return WrappingPaper.IsWrappingPaper(other) && !string.IsNullOrEmpty(other.ActorInstance.GetComponent<WrappingPaper>().DrawingWorkId);
	}


	public override Actor CombineWith(Actor other) {
		var wrapedActor = GameController.Story.ActorMan.FindActorByObjectId(wrappedActorId);
		var combinedActor = GameController.Story.ActorMan.CreateDuplicate(wrapedActor.Id, string.Empty, string.Empty, string.Empty);
		
		// store ids
		combinedActor.State.SetString("wrappaperid", other.Id);
		combinedActor.State.SetString("giftid", gameObject.GetComponent<ActorInfo>().ActorId);

		return combinedActor;
	}

}
