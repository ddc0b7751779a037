/*
 * Tracks the sushi pie recipe quest, which becomes assignable once the hamster quest is completed.
 * While the quest is active, it keeps the recipe's ingredient checklist in step with the backpack.
 * StartMonitor always subscribes to quest assignment, quest completion and scene loads. The
 * backpack listener is added only while the quest is active, either at start or on assignment, and
 * is removed on completion. Each backpack change rebuilds the checklist and saves through one
 * StateSaveRequest. Yuki's swamp atmosphere is switched on while the quest is pending and off when
 * it completes.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class TakeCareOfTemperatureMonitor : QuestMonitor
{
	public override bool IsCompleted
	{
		get
		{
			return GameController.Story.QuestMan.IsCompleted(TakeCareOfTemperatureMonitor.AssociatedQuest);
		}
	}

	public override bool IsAssignable
	{
		get
		{
			return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_LureSchipHamster);
		}
	}

	public override ActorId[] Givers
	{
		get
		{
			return new ActorId[]
			{
				ActorId.Yuki
			};
		}
	}

	public override ActorId[] Targets
	{
		get
		{
			return new ActorId[]
			{
				ActorId.Yuki
			};
		}
	}

	public override ActorId[] DiscardableItemsOnQuestCompleted
	{
		get
		{
			return new ActorId[]
			{
				ActorId.RecipeSushiPie
			};
		}
	}

	public override void StartMonitor()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(this.OnQuestAssigned));
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
		Messenger.AddListener<string>(Messages.SceneLoaded, new Callback<string>(this.OnSceneLoaded));
		// If the quest is not active yet, the backpack listener is left for OnQuestAssigned to
		// add.
		if (!GameController.Story.QuestMan.IsActive(TakeCareOfTemperatureMonitor.AssociatedQuest))
		{
			return;
		}
		Messenger.AddListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));
		// A fresh save request collects every checklist change and is executed once, after all
		// four ingredients are handled.
		StateSaveRequest stateSaveRequest = new StateSaveRequest();
		this.UpdateChecklist(stateSaveRequest);
		stateSaveRequest.Execute();
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id != (int)TakeCareOfTemperatureMonitor.AssociatedQuest)
		{
			return;
		}
		Messenger.AddListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));
		// Uses the save request carried by the message instead of creating and executing its own.
		this.UpdateChecklist(args.ssr);
	}

	private void OnDestroy()
	{
		// Freshly built delegates still match the ones added, because delegate equality compares
		// target and method.
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, new Callback<QuestMessageArgs>(this.OnQuestAssigned));
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(this.OnQuestCompleted));
		Messenger.RemoveListener<string>(Messages.SceneLoaded, new Callback<string>(this.OnSceneLoaded));
		Messenger.RemoveListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));
	}

	private void OnSceneLoaded(string scene)
	{
		if (scene != GlobalNames.VernieSwamp)
		{
			return;
		}
		// The atmosphere turns on only while the quest is pending: the hamster quest is done but
		// this one is not.
		if (!this.IsCompleted && GameController.Story.QuestMan.IsCompleted(QuestId.VA1_LureSchipHamster))
		{
			this.ToggleYukiAtmosphereIfPossible(true);
		}
	}

	private void OnBackpackChanged()
	{
		StateSaveRequest stateSaveRequest = new StateSaveRequest();
		this.UpdateChecklist(stateSaveRequest);
		stateSaveRequest.Execute();
	}

	/// <summary>
	/// Does nothing without the recipe in the backpack. Otherwise each ingredient is ensured on the
	/// first recipe actor's checklist when held and removed when not held. For example, holding
	/// Tuna and Rice ensures those two and removes Salmon and Wasabi.
	/// </summary>
	private void UpdateChecklist(StateSaveRequest ssr)
	{
		BackPack backPack = GameController.Story.BackPack;
		if (!backPack.ContainsActorByObjectId(ActorId.RecipeSushiPie))
		{
			return;
		}
		Actor firstActorByObjectId = backPack.GetFirstActorByObjectId(ActorId.RecipeSushiPie);
		for (int i = 0; i < this.checklistItemsSushiPie.Length; i++)
		{
			if (!backPack.ContainsActorByObjectId(this.checklistItemsSushiPie[i]))
			{
				ActorState.RemoveItemFromChecklist(firstActorByObjectId, this.checklistItemsSushiPie[i], ssr);
			}
			else
			{
				ActorState.EnsureItemOnChecklist(firstActorByObjectId, this.checklistItemsSushiPie[i], ssr);
			}
		}
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id != (int)TakeCareOfTemperatureMonitor.AssociatedQuest)
		{
			return;
		}
		// Completion turns the atmosphere off, and the listener is dropped so later backpack
		// changes no longer touch the checklist.
		this.ToggleYukiAtmosphereIfPossible(false);
		Messenger.RemoveListener(Messages.BackPackChanged, new Callback(this.OnBackpackChanged));
		ActorId objectId = ActorId.RecipeSushiPie;
		BackPack backPack = GameController.Story.BackPack;
		// Unlike UpdateChecklist, every ingredient is ensured here whatever the backpack holds, so
		// the finished recipe lists all four.
		if (backPack.ContainsActorByObjectId(objectId))
		{
			Actor firstActorByObjectId = backPack.GetFirstActorByObjectId(objectId);
			for (int i = 0; i < this.checklistItemsSushiPie.Length; i++)
			{
				ActorState.EnsureItemOnChecklist(firstActorByObjectId, this.checklistItemsSushiPie[i], args.ssr);
			}
		}
	}

	/// <summary>
	/// Does nothing when there is no scene behaviour object or it lacks the swamp atmosphere
	/// component, so calls made outside that scene have no effect.
	/// </summary>
	private void ToggleYukiAtmosphereIfPossible(bool activate)
	{
		GameObject currentSceneBehaviourObject = GameController.Story.SceneStateMan.CurrentSceneBehaviourObject;
		if (currentSceneBehaviourObject == null)
		{
			return;
		}
		SBV_VernieSwamp_YukiAtmosphere yukiAtmosphere = currentSceneBehaviourObject.GetComponent<SBV_VernieSwamp_YukiAtmosphere>();
		if (yukiAtmosphere == null)
		{
			return;
		}
		if (activate)
		{
			yukiAtmosphere.ActivateAtmosphere(false);
		}
		else
		{
			yukiAtmosphere.DeactivateAtmosphere(false);
		}
	}

	private static readonly QuestId AssociatedQuest = QuestId.VA2_TakeCareOfTemperature;

	/// <summary>
	/// Ingredients mirrored onto the recipe's checklist.
	/// </summary>
	private ActorId[] checklistItemsSushiPie = new ActorId[]
	{
		ActorId.Tuna,
		ActorId.Salmon,
		ActorId.Rice,
		ActorId.Wasabi
	};
}
