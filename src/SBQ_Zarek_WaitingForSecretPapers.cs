/// <summary>
/// Implements Zarek's behaviour for collecting secret papers. It attaches a BackpackItemTarget for
/// SecretPaper, and each picked paper completes the next QA3_FindSecrets condition and leaves the
/// backpack. After the save request, an unfinished quest plays feedback and restores the target. A
/// finished quest plays the done dialog and forces Zarek's loader check.
/// </summary>
public class SBQ_Zarek_WaitingForSecretPapers : StoryBehaviour
{
	private static readonly QuestId AssociatedQuest = QuestId.QA3_FindSecrets;

	private BackpackItemTarget target;

	private ItemPickedParams pickeditem;

	protected override void DoInit()
	{
		this.CreateIconIfNeeded();
	}

	protected override void OnClickInRange()
	{
		GameController.Story.DialogMan.StartDialog(this.Actor.State.CurrentDialog);
	}

	private void CreateIconIfNeeded()
	{
		if (this.target != null)
		{
			return;
		}
		// Only one target exists at a time, because the guard above returns while the field is
		// set.
		this.target = base.gameObject.AddComponent<BackpackItemTarget>();
		this.target.Init(this.Info.UseIconAnchor, Lornevel.Story.ActorId.SecretPaper);
	}

	private void OnItemPicked(ItemPickedParams ipp)
	{
		this.pickeditem = ipp;
		// The target is removed on every pick and recreated by UpdateState only while conditions
		// remain.
		UnityEngine.Object.Destroy(this.target);
		Lornevel.Story.Quest q = GameController.Story.QuestMan.GetQuest(SBQ_Zarek_WaitingForSecretPapers.AssociatedQuest);
		q.CompleteNextCondition(ipp.ssr);
		GameController.Story.BackPack.Remove(this.pickeditem.pickedItem.Id, ipp.ssr);
		ipp.ssr.AddCallback(delegate(Lornevel.Story.StateSaveRequest result)
		{
			// Read inside the callback, after the save request, so the condition just completed
			// already counts.
			if (!q.Completed)
			{
				GameController.Story.DialogMan.StartDialog(DialogNames.QA3_ZarekFeedbackGeheimen);
			}
			this.UpdateState();
		});
	}

	private void UpdateState()
	{
		if (GameController.Story.QuestMan.IsCompleted(SBQ_Zarek_WaitingForSecretPapers.AssociatedQuest))
		{
			GameController.Story.DialogMan.StartDialog(DialogNames.QA3_ZarekMissieGeheimenDone);
			// The forced check lets SBQ_Zarek_WaitingForSecretPapers_Loader see the completed
			// quest and clear the behaviour.
			GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.Zarek).ForceLoaderCheck();
		}
		else
		{
			this.CreateIconIfNeeded();
		}
	}
}
