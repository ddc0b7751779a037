/*
 * DoInit finds the engine actor, turns on all its parts, sets its running visuals from the fuel
 * tank quest and, while that quest is open, adds a backpack target that takes the filled jerrycan.
 * OnItemPicked then removes the target and the item, completes the condition, finishes act 5 and
 * starts a dialog. When that dialog ends a cutscene starts, and when the cutscene ends the HUD
 * returns to normal and the engine is updated again. Each listener in this chain is added by the
 * previous step and removed once its own event matches.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;
using System.Collections.Generic;

/// <summary>
/// Build the rocket and launching it
/// </summary>
public class SBV_EngineRoom : StoryBehaviour {

	private LornevelEngine engine;
	private Actor lornevelEngine;
	private BackpackItemTarget target;

	protected override void DoInit()
	{
		lornevelEngine = GameController.Story.ActorMan.FindActorByObjectId(ActorId.LornevelEngine);
		engine = lornevelEngine.ActorInstance.GetComponent<LornevelEngine>();

		foreach(var engPart in engine.engineParts)
		{
			engPart.SetPartActive(true);
		}

		UpdateEngine();
		CreateIconIfNeeded();
	}

	void UpdateEngine()
	{
		var fueltankFilled = GameController.Story.QuestMan.IsCompleted(QuestId.VA5_FillFueltank);
		engine.engineWorking.SetActive(fueltankFilled);
		// The engine runs and the gearbox turns only once the fuel tank quest is completed.
		engine.gearboxRotator.enabled = fueltankFilled;
	}
	
	void CreateIconIfNeeded()
	{
		// The null check keeps a second target from being added.
		if (target == null && !GameController.Story.QuestMan.IsCompleted(QuestId.VA5_FillFueltank))
		{
			target = lornevelEngine.ActorInstance.AddComponent<BackpackItemTarget>();
			// The icon shows within 20 units of the engine.
			target.showIconDistance = 20;
			target.Init(lornevelEngine.Info.UseIconAnchor, ActorId.FilledJerrycan);
		}
	}
	
	void OnItemPicked(ItemPickedParams ipp)
	{
		Destroy(target);

		Actions.PressedButtonAction("FilledFuelTank");
		
		GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);

		// Completing this condition is what lets the later UpdateEngine show the engine running.
		GameController.Story.QuestMan.CompleteCondition(QuestId.VA5_FillFueltank, QuestConditions.VA5_FillFueltank.FilledFueltank, ipp.ssr);

		GameController.Story.SetActFinished(5, ipp.ssr);

		GameController.Story.DialogMan.StartDialog(DialogNames.VA5_KosmonBrandstofRaketStartCutscene);
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
	}

	void OnDialogFinished(DialogMessageArgs args)
	{
		if (args.dialog != DialogNames.VA5_KosmonBrandstofRaketStartCutscene)
			return;

		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

		UIController.StartCutscene(GlobalNames.VernieAct5CutsceneName, GlobalNames.VernieCoffeeRoom, "OutVolcanoCoffeeRoom", false);

		Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneFinished);
	}

	void OnCutsceneFinished(string cutscene)
	{
		if (cutscene != GlobalNames.VernieAct5CutsceneName)
			return;

		Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneFinished);

		MonoSingleton<UIController>.Instance.SetHudMode(HudMode.Normal);

		// Reads the quest state again, now after the fuel was delivered.
		UpdateEngine();
	}
}
