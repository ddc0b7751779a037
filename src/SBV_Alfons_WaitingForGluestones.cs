/*
 * Lets Alfons accept baked or unbaked gluestones through an item target on his use-icon anchor. An
 * unbaked stone gets a refusal dialog and a fresh target. A baked one completes the dam's build
 * condition, removes every baked gluestone from the backpack and plays a dialog once the save
 * request finishes.
 */
using System.Linq;

public class SBV_Alfons_WaitingForGluestones : StoryBehaviour
{
	private static readonly Lornevel.Story.ActorId[] AcceptedItems = new Lornevel.Story.ActorId[] { Lornevel.Story.ActorId.BakedGluestone, Lornevel.Story.ActorId.Gluestone };

	private BackpackItemTarget target;

	private static System.Action<Lornevel.Story.StateSaveRequest> bod;

	protected override void DoInit()
	{
		CreateTarget();
	}

	private void CreateTarget()
	{
		target = gameObject.AddComponent<BackpackItemTarget>();
		target.Init(Info.UseIconAnchor, AcceptedItems);
	}

	protected override void OnClickInRange()
	{
		GameController.Story.StartDialog(DialogNames.VA3_AlbertUseIconBamboe);
	}

	private void OnItemPicked(ItemPickedParams ipp)
	{
		// The target is destroyed on any pick, so the unbaked branch must create a new one to keep
		// accepting items.
		Destroy(target);

		if (ipp.pickedItem.ActorId == Lornevel.Story.ActorId.Gluestone)
		{
			GameController.Story.StartDialog(DialogNames.VA3_AlfonsOngebakkenStenen);
			CreateTarget();
		}
		else
		{
			GameController.Story.QuestMan.CompleteCondition(QuestId.VA3_BuildDam, QuestConditions.VA3_BuildDam.BuiltDam, ipp.ssr);
			var bp = GameController.Story.BackPack;
			foreach (var bakedGluestone in bp.GetActorsWithObjectId(Lornevel.Story.ActorId.BakedGluestone).ToArray())
				bp.Remove(bakedGluestone.Id, ipp.ssr);

			ipp.ssr.AddCallback(result => GameController.Story.DialogMan.StartDialog(DialogNames.VA3_AlbertUseIconLijmstenen));
		}
	}
}
