/*
 * Describes the VA3_GetOwnPincode quest, which counts as completed only when the quest is complete
 * and the PinCodeTablet is in the backpack. Its targets grow with what the player still lacks, and
 * a static table turns dialog node numbers into pin letters. On start it listens for either
 * assignment or completion and repairs saves where only one of those two conditions holds;
 * assignment swaps to the completion listener, and both events force the pin code generator's
 * loader check.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class GetOwnPincodeMonitor : QuestMonitor
{
	private const QuestId AssociatedQuest = QuestId.VA3_GetOwnPincode;

	// Methods for all monitors

	#region All monitors

	public override ActorId[] DiscardableItemsOnQuestCompleted
	{
		get
		{
			return new[]
			{
				ActorId.PinSymbolPicture,
				ActorId.PincodeLetter,
				ActorId.PincodeNumber
			};
		}
	}

	/// <summary>
	/// Keys are dialog node numbers; values are single lowercase letters.
	/// </summary>
	private static readonly Dictionary<int, string> LetterNodesMapping = new Dictionary<int, string>
	{
		{ 17, "a"},
		{ 13, "b"},
		{ 23, "c"},
		{ 34, "d"},
		{ 41, "e"},
		{ 58, "f"},
		{ 68, "g"},
		{ 46, "h"},
		{ 47, "i"},
		{ 53, "j"},
		{ 67, "k"},
		{ 52, "l"},
		{ 14, "m"},
		{ 8, "n"},
		{ 22, "o"},
		{ 63, "p"},
		{ 29, "q"},
		{ 9, "r"},
		{ 33, "s"},
		{ 62, "t"},
		{ 21, "u"},
		{ 28, "v"},
		{ 51, "w"},
		{ 45, "x"},
		{ 40, "y"},
		{ 57, "z"}
	};

	/// <summary>
	/// Returns the letter for a known node, e.g. node 17 gives "a"; an unknown node logs an error
	/// and returns an empty string instead of throwing.
	/// </summary>
	public static string DiaNodeToPinLetter(int node)
	{
		if (LetterNodesMapping.ContainsKey(node))
		{
			return LetterNodesMapping[node];
		}

		Debug.LogErrorFormat("Dia node to letter conversion does not include node {0}", node);
		return string.Empty;
	}

	public override bool IsAssignable
	{
		get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_FreeAras); }
	}

	public override bool IsCompleted
	{
		// Both conditions must hold; GotPinSafetyCheck repairs saves where only one of them does.
		get { return GameController.Story.QuestMan.IsCompleted(AssociatedQuest) && GameController.Story.BackPack.ContainsActorByObjectId(ActorId.PinCodeTablet); }
	}

	public override ActorId[] Givers
	{
		get
		{
			return new[]
			{
				ActorId.MadameQ
			};
		}
	}

	public override ActorId[] Targets
	{
		get
		{
			var results = new List<ActorId>
			{
				ActorId.MadameQ
			};

			var quests = GameController.Story.QuestMan;
			var backpack = GameController.Story.BackPack;

			// Each hint is added independently, so several actors can be targets at once; e.g.
			// with no colour chosen, GetLetter unassigned and no PincodeNumber, the targets are
			// MadameQ, Monocle, Kosmon and Oculientje.
			if (!quests.IsCompleted(QuestId.VA3_ChooseColor))
			{
				results.Add(ActorId.Monocle);
			}

			// Kosmon is listed until VA3_GetLetter is assigned; after that Sibold is listed until
			// the letter is in the backpack.
			if (!quests.IsAssigned(QuestId.VA3_GetLetter))
			{
				results.Add(ActorId.Kosmon);
			}
			else if (!backpack.ContainsActorByObjectId(ActorId.PincodeLetter))
			{
				// pin letter is not in backpack, show sibold
				results.Add(ActorId.Sibold);
			}

			if (!backpack.ContainsActorByObjectId(ActorId.PincodeNumber))
			{
				// pin number is not in backpack, show Oculientje
				results.Add(ActorId.Oculientje);
			}

			return results.ToArray();
		}
	}

	public override void StartMonitor()
	{
		// Only one listener is attached here; OnQuestAssigned attaches the completion listener
		// later.
		if (!GameController.Story.QuestMan.IsAssigned(AssociatedQuest))
		{
			Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
		}
		else
		{
			Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
		}

		// Runs on every start, so an inconsistent save is corrected as soon as the monitor begins.
		GotPinSafetyCheck();
	}

	private void OnDestroy()
	{
		// Both are removed because either one may still be attached at destruction.
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);
	}

	private void GotPinSafetyCheck()
	{
		var questCompleted = GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
		var gotTablet = GameController.Story.BackPack.ContainsActorByObjectId(ActorId.PinCodeTablet);

		// For some reason (some bugged code, or init save was outdated) got the pin but the tablet wasn't added to inventory
		if (questCompleted && !gotTablet)
		{
			Debug.LogWarning("Did not get PinCodeTablet on pinQuest complete? Adding it now!");
			// The tablet is added with the WhenNew acquire option, and the change is saved when
			// the request is executed right away.
			var request = new StateSaveRequest();
			var tabletActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.PinCodeTablet);
			tabletActor.AddToBackPack(request, AddToBackpackAcquireOption.WhenNew);
			request.Execute();
		}

		// For some reason the quest was not completed but there was the pin in the bag
		if (gotTablet && !questCompleted)
		{
			Debug.LogWarning("Got PinCodeTablet but quest did not complete? Fixing that!");
			var request = new StateSaveRequest();
			// Marks the GotOwnPincode condition done and saves it through the request.
			GameController.Story.QuestMan.CompleteCondition(QuestId.VA3_GetOwnPincode, QuestConditions.VA3_GetOwnPincode.GotOwnPincode, request);
			request.Execute();
		}
	}

	#endregion

	#region Quest assigned

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		// Quest ids arrive as int, so the enum is cast before comparing.
		if (args.quest.Id != (int)AssociatedQuest)
		{
			return;
		}

		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);

		// Monocle will now also be available when intercom has a new tip
		GameController.Story.ActorMan.FindActorByObjectId(ActorId.Monocle).ForceLoaderCheck();

		// All need other actors if still needed
		GameController.Story.ActorMan.FindActorByObjectId(ActorId.PinCodeGenerator).ForceLoaderCheck();
	}

	#endregion

	#region Quest complete

	private void OnQuestComplete(QuestMessageArgs args)
	{
		if (args.quest.Id != (int)AssociatedQuest)
		{
			return;
		}

		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);

		GameController.Story.ActorMan.FindActorByObjectId(ActorId.PinCodeGenerator).ForceLoaderCheck();
	}

	#endregion
}
