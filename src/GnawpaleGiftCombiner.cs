/*
 * Wraps a gift into a duplicated wrapped-Gnawpale actor, using wrapping paper that carries a
 * drawing, once a certain dialog has finished.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class GnawpaleGiftCombiner : ActorCombiner
{
	[Tooltip("When combined, this actor changes into another one with this id")]
	public ActorId wrappedGnawpale = ActorId.WrappedGnawpale;

	protected override bool CheckCanCombineWith(Actor other)
	{
		// Until that dialog is finished, no combination is offered at all.
		bool canDraw = GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_SchrijfwijzeKnaagpaal);
		if (!canDraw)
		{
			return false;
		}

		// Paper without a DrawingWorkId (null or empty) has no drawing on it and is rejected.
		return WrappingPaper.IsWrappingPaper(other) && !string.IsNullOrEmpty(other.ActorInstance.GetComponent<WrappingPaper>().DrawingWorkId);
	}

	public override Actor CombineWith (Actor other)
	{
		Actor wrappedGnawpaleActor = GameController.Story.ActorMan.FindActorByObjectId(wrappedGnawpale);
		Actor result = GameController.Story.ActorMan.CreateDuplicate (wrappedGnawpaleActor.Id);
		// The paper and gift ids are stored on the result, which is then saved.
		result.State.SetString ("wrappaperid", other.Id);
		result.State.SetString ("giftid", gameObject.GetComponent<ActorInfo> ().ActorId);
		new StateSaveRequest(result.State, false).Execute();
		return result;
	}
}
