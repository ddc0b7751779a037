/*
 * Completes the sow-and-harvest quest's single condition once the backpack holds enough crops.
 * StartMonitor subscribes to backpack changes, quest completion and quest assignment, then checks
 * immediately; every backpack change reruns CheckProducts, which requires at least five instances
 * of each of the five products. Completion of the quest fires the 'Farmer' action, and assignment
 * only logs an error if no HeronLandBehaviour is found in the scene.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Detects when all quest conditions of the SowHarvestCrops quest are fullfilled.
/// </summary>
public class SowHarvestCropsMonitor : QuestMonitor
{
	public static readonly ActorId[] products =
	{
		ActorId.Corn ,
		ActorId.Chicory ,
		ActorId.Leek ,
		ActorId.Pea ,
		ActorId.Potato
	};

	private static readonly QuestId AssociatedQuest = QuestId.QA2_SowHarvestCrops;

	public override bool IsCompleted => GameController.Story.QuestMan.IsCompleted(AssociatedQuest);

	/// <summary>
	/// We can't start this quest, until we have gotten seeds for our heron
	/// </summary>
	public override bool IsAssignable => GameController.Story.QuestMan.IsCompleted(QuestId.QA2_GetSeeds);


	public override ActorId[] Givers => new[] {ActorId.Heron};

	public override ActorId[] Targets => new[] {ActorId.Heron};

	public override void StartMonitor()
	{
		Messenger.AddListener(Messages.BackPackChanged , OnBackPackChanged);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted , OnQuestCompleted);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned , OnQuestAssigned);

		// The immediate check covers crops already in the backpack before any change message
		// arrives.
		CheckProducts();
	}



	public void OnDestroy()
	{
		Messenger.RemoveListener(Messages.BackPackChanged , OnBackPackChanged);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted , OnQuestCompleted);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned , OnQuestAssigned);
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id == (int) AssociatedQuest)
		{
			HeronLandBehaviour heron = Object.FindObjectOfType<HeronLandBehaviour>();
			if (heron == null)
			{
				Debug.LogErrorFormat("No heron land behaviour when 'QA2_SowHarvestCrops' gets assigned. This should not happen.\nCurrentScene:{0}" , MonoSingleton<GameController>.Instance.CurrentScene);
			}
		}
	}

	private void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id == (int) AssociatedQuest)
		{
			Actions.PressedButtonAction("Farmer");
		}
	}

	private void OnBackPackChanged()
	{
		CheckProducts();
	}

	private void CheckProducts()
	{
		BackPack backpack = GameController.Story.BackPack;
		ActorManager am = GameController.Story.ActorMan;

		//Early-out
		if (!backpack.ContainsActorsByObjectId(products))
		{
			return;
		}

		const int amountOfProducts = 5;
		const int amountNeeded = 5;

		bool allCompleted = true;
		// Each product's object id is looked up through its actor, mapped to a backpack slot, and
		// its instance count read; for example, 5 corn but 4 peas leaves allCompleted false.
		for (int i = 0; i < amountOfProducts; i++)
		{
			int objectId = am.FindActorByObjectId(products[i]).State.ObjectId;
			int backpackIndex = backpack.IndexOfObjectId(objectId);
			int instanceCount = backpack.GetInstanceCount(backpackIndex);

			if (instanceCount < amountNeeded)
			{
				allCompleted = false;
			}
		}

		if (allCompleted)
		{
			StateSaveRequest ssr = new StateSaveRequest();

			// The condition is completed through its own save request, executed right away; this
			// runs on every qualifying backpack change.
			GameController.Story.QuestMan.CompleteCondition(AssociatedQuest , QuestConditions.QA2_SowHarvestCrops.SowedAndHarvestedCrops , ssr);
			ssr.Execute();
		}
	}
}
