/*
 * Tracks the ostrich foam egg quest in three ways. It keeps the BriBra bread recipe checklist
 * matched to the backpack, clears the ostrich marker when the quest completes, and activates the
 * BA4_FoamballEgg timelock once a fixed set of other quests is done. Start and every backpack
 * change rerun the recipe update, which creates and executes its own StateSaveRequest. Completion
 * of the listed quests and updates to the elf-sisters quest trigger the timelock check. The static
 * members let other code test a bread actor and the timelock conditions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Lornevel;
using Lornevel.Story;



public class OstrichFoamEggMonitor : QuestMonitor
{
	public OstrichFoamEggMonitor() { }

	/// <summary>
	/// Decoration ids that a bread must all carry to count as BriBra bread. Order does not matter
	/// and extra decorations are allowed.
	/// </summary>
	public static readonly String[] neededBreadDecos = new[] { "SunFlowerPit", "Raisin", "FunnyNuts" };

	public override ActorId[] Targets
	{
		get
		{
			return new[] { ActorId.Ostrich };
		}
	}

	/// <summary>
	/// Collects the "id" of each entry in the "deco" array of the bread's "bribrabreaddata" object.
	/// Returns true only if every needed id appears. Example: Raisin, FunnyNuts, SunFlowerPit and a
	/// second Raisin give true. Raisin and SunFlowerPit alone give false.
	/// </summary>
	public static bool IsBriBraBread(Actor bread)
	{
		IEnumerable<string> breadItems =
			bread.State.GetObject("bribrabreaddata").GetArray("deco")
				.Select(deco => deco.Obj.GetString("id"));
		return neededBreadDecos.All(deco => breadItems.Contains(deco));
	}

	public bool IsAssociatedQuestCompleted { get { return GameController.Story.QuestMan.IsCompleted(QuestId.BA4_OstrichFoamEgg); } }

	/// <summary>
	/// Needs both the quest completion and the recipe's DiscardByHandEnabled flag.
	/// UpdateBriBraBreadRecipe sets that flag only after completion.
	/// </summary>
	public override bool IsCompleted
	{
		get
		{
			var breadRecipe = GameController.Story.ActorMan.FindActorByObjectId(ActorId.RecipeBriBraBread);
			return this.IsAssociatedQuestCompleted && breadRecipe.State.DiscardByHandEnabled;
		}

	}

	/// <summary>
	/// Seven quests must be completed, and the elf-sisters quest must have exactly two uncompleted
	/// conditions. One or three remaining both give false.
	/// </summary>
	public static bool TimelockConditions
	{
		get
		{
			QuestManager qm = GameController.Story.QuestMan;
			return qm.IsCompleted(QuestId.BA2_FindMoonstones)
				&& qm.IsCompleted(QuestId.BA4_OilHandlebarsKwiet)
				&& qm.IsCompleted(QuestId.BA4_MakeNibblePale)
				&& qm.IsCompleted(QuestId.BA3_FindOutSecretLornevelTree)
				&& qm.IsCompleted(QuestId.BA4_FindEarringEsmeralda)
				&& qm.IsCompleted(QuestId.BA4_BringBackLostBooks)
				&& qm.IsCompleted(QuestId.BA4_GetChordOilKwiet)
				&& qm.GetQuest(QuestId.BA2_FindBackElfSisters).NbUncompletedConditions == 2;
		}
	}

	public override void StartMonitor()
	{
		Messenger.AddListener(Messages.BackPackChanged, this.OnBackpackChanged);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, this.OnQuestCompleted);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, this.OnQuestUpdated);

		this.UpdateBriBraBreadRecipe();
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener(Messages.BackPackChanged, this.OnBackpackChanged);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, this.OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, this.OnQuestCompleted);
	}

	/// <summary>
	/// After completion all three ingredients are forced onto the recipe checklist and the discard
	/// flag is set. Before completion each ingredient simply mirrors the backpack, with no quest
	/// conditions involved. Both branches execute their own request rather than a caller's.
	/// </summary>
	private void UpdateBriBraBreadRecipe()
	{
		Actor bribrabreadrecipe = GameController.Story.ActorMan.FindActorByObjectId(ActorId.RecipeBriBraBread);

		if (this.IsAssociatedQuestCompleted)
		{
			StateSaveRequest ssr = new StateSaveRequest();
			ActorState.EnsureItemOnChecklist(bribrabreadrecipe, ActorId.Raisin, ssr);
			ActorState.EnsureItemOnChecklist(bribrabreadrecipe, ActorId.SunFlowerPit, ssr);
			ActorState.EnsureItemOnChecklist(bribrabreadrecipe, ActorId.FunnyNuts, ssr);
			ssr.Add(bribrabreadrecipe.State);
			bribrabreadrecipe.State.DiscardByHandEnabled = true;
			ssr.Execute();
		}
		else
		{
			StateSaveRequest ssr = new StateSaveRequest();
			BackPack pack = GameController.Story.BackPack;
			if (pack.ContainsActorByObjectId(ActorId.Raisin))
			{
				ActorState.EnsureItemOnChecklist(bribrabreadrecipe, ActorId.Raisin, ssr);
			}
			else
			{
				ActorState.RemoveItemFromChecklist(bribrabreadrecipe, ActorId.Raisin, ssr);
			}

			if (pack.ContainsActorByObjectId(ActorId.SunFlowerPit))
			{
				ActorState.EnsureItemOnChecklist(bribrabreadrecipe, ActorId.SunFlowerPit, ssr);
			}
			else
			{
				ActorState.RemoveItemFromChecklist(bribrabreadrecipe, ActorId.SunFlowerPit, ssr);
			}

			if (pack.ContainsActorByObjectId(ActorId.FunnyNuts))
			{
				ActorState.EnsureItemOnChecklist(bribrabreadrecipe, ActorId.FunnyNuts, ssr);
			}
			else
			{
				ActorState.RemoveItemFromChecklist(bribrabreadrecipe, ActorId.FunnyNuts, ssr);
			}
			ssr.Execute();
		}
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		// UpdateBriBraBreadRecipe saves through its own request here, while the ostrich marker
		// joins the message's request.
		if (args.quest.Id == (int)QuestId.BA4_OstrichFoamEgg)
		{
			this.UpdateBriBraBreadRecipe();
			// Ostrich
			Actor ostrich = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Ostrich);
			ostrich.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
			args.ssr.Add(ostrich.State);
		}
		// This is a separate check, not an else. Completing any one of the seven timelock quests
		// triggers a recheck.
		if (args.quest.Id == (int)QuestId.BA2_FindMoonstones ||
			args.quest.Id == (int)QuestId.BA4_OilHandlebarsKwiet ||
			args.quest.Id == (int)QuestId.BA4_MakeNibblePale ||
			args.quest.Id == (int)QuestId.BA3_FindOutSecretLornevelTree ||
			args.quest.Id == (int)QuestId.BA4_FindEarringEsmeralda ||
			args.quest.Id == (int)QuestId.BA4_BringBackLostBooks ||
			args.quest.Id == (int)QuestId.BA4_GetChordOilKwiet)
		{
			this.CheckTimelock();
		}
	}

	private void OnBackpackChanged()
	{
		this.UpdateBriBraBreadRecipe();
	}

	/// <summary>
	/// Activates the timelock only while its conditions hold and it has not yet passed, so repeated
	/// calls are harmless once it is passed.
	/// </summary>
	private void CheckTimelock()
	{
		if (TimelockConditions && !TimelockManager.Instance.IsTimelockPassed(TimeLockId.BA4_FoamballEgg))
			TimelockManager.Instance.ActivateTimelock(TimeLockId.BA4_FoamballEgg);
	}

	/// <summary>
	/// Updates to the elf-sisters quest can change its uncompleted-condition count, which
	/// TimelockConditions compares against two.
	/// </summary>
	private void OnQuestUpdated(QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.BA2_FindBackElfSisters)
		{
			this.CheckTimelock();
		}
	}
}
