/*
 * Runs the water stage of the droedel bath: a watering-can use icon shows while the Water
 * condition of QA3_MakeDroedelbath is open. Each pick spends one WateringCan charge, or speaks an
 * empty-can oneliner when there are no charges. A spent charge is saved together with the
 * checklist entry and the completed condition. After the save the icon is removed, the loader
 * check is forced and the feedback dialog starts.
 */
using System;
using Lornevel;
using Lornevel.Story;

public class SBQ_Droedelbath_UseIconWater : StoryBehaviour
{
	private BackpackItemTarget target;

	protected override void DoInit()
	{
		if (base.GetComponent<Droedelbath>() != null)
		{
			base.GetComponent<Droedelbath>().SetLeliesActive();
		}
		this.CreateTargetIfNeeded();
	}

	private void CreateTargetIfNeeded()
	{
		Quest quest = GameController.Story.QuestMan.GetQuest(QuestId.QA3_MakeDroedelbath);
		string condition = QuestConditions.QA3_MakeDroedelbath.Water;
		if (!quest.HasCompletedCondition(condition))
		{
			// No second BackpackItemTarget is created when one already exists.
			if (!(this.target != null))
			{
				this.target = base.gameObject.AddComponent<BackpackItemTarget>();
				this.target.Init(base.Info.UseIconAnchor, SBQ_Droedelbath_UseIconWater.UseIconItem);
			}
		}
	}

	private void OnItemPicked(ItemPickedParams ipp)
	{
		Actor actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.WateringCan);
		int number = (int)actor.State.GetNumber("charges");
		// Charges are stored as a double and cast down, so 2.0 becomes 2 and is saved back as 1.
		if (number == 0)
		{
			PlayerOneliners.SpeakOneliner(OnelinerCatagory.EmptyWateringcan, 1f, true, false);
		}
		else
		{
			actor.State.SetNumber("charges", (double)(number - 1));
			ipp.ssr.Add(actor.State, false);
			Actor checklistActor = GameController.Story.BackPack.GetFirstActorByObjectId(ActorId.ListDroedelbath);
			ActorState.EnsureItemOnChecklist(checklistActor, "water", ipp.ssr);
			GameController.Story.QuestMan.CompleteCondition(QuestId.QA3_MakeDroedelbath, QuestConditions.QA3_MakeDroedelbath.Water, ipp.ssr);
			ipp.ssr.AddCallback(delegate(StateSaveRequest result)
			{
				UnityEngine.Object.Destroy(this.target);
				this.Actor.ForceLoaderCheck();
				GameController.Story.DialogMan.StartDialog(DialogNames.QA3_GeitGiesUseIconWater);
			});
		}
	}

	private static readonly ActorId UseIconItem = ActorId.WateringCan;
}
