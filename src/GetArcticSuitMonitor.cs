/*
 * Tracks the arctic suit quest, which has one condition for each suit piece: hat, coat and boots.
 * A condition is completed when its piece is bought while the quest is assigned, or at assignment
 * time for pieces already in the backpack. Antwan gives the quest after the recycle tools quest is
 * completed, and Esmeralda is the target.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;

public class GetArcticSuitMonitor : QuestMonitor
{
	/// <summary>
	/// Maps each suit piece actor to its quest condition name, and both handlers look items up
	/// here.
	/// </summary>
	private Dictionary<ActorId, string> _suitPieces;

	public GetArcticSuitMonitor()
	{
		Dictionary<ActorId, string> dictionary = new Dictionary<ActorId, string>();
		dictionary.Add(ActorId.InuitHat, QuestConditions.AA3_GetArcticSuit.InuitHat);
		dictionary.Add(ActorId.InuitCoat, QuestConditions.AA3_GetArcticSuit.InuitCoat);
		dictionary.Add(ActorId.InuitBoots, QuestConditions.AA3_GetArcticSuit.InuitBoots);
		this._suitPieces = dictionary;
	}

	public override bool IsAssignable
	{
		get
		{
			return QuestMan.IsCompleted(QuestId.AA3_GetRecycleTools);
		}
	}

	public override ActorId[] Givers
	{
		get
		{
			return new ActorId[]
			{
				ActorId.Antwan
			};
		}
	}

	public override ActorId[] Targets
	{
		get
		{
			return new ActorId[]
			{
				ActorId.Esmeralda
			};
		}
	}

	private void Awake()
	{
		Messenger.AddListener<Actor>(Messages.ItemPurchased, OnPurchaseComplete);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<Actor>(Messages.ItemPurchased, OnPurchaseComplete);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnPurchaseComplete(Actor purchasedActor)
	{
		// Purchases of other items, and purchases before the quest is assigned, are ignored. Each
		// matching purchase gets its own save request, which is executed right away.
		if (GameController.Story.QuestMan.IsAssigned(QuestId.AA3_GetArcticSuit) && this._suitPieces.ContainsKey(purchasedActor.ActorId))
		{
			StateSaveRequest stateSaveRequest = new StateSaveRequest();
			GameController.Story.QuestMan.CompleteCondition(QuestId.AA3_GetArcticSuit, this._suitPieces[purchasedActor.ActorId], stateSaveRequest);
			stateSaveRequest.Execute();
		}
	}

	private void OnQuestAssigned(QuestMessageArgs args)
	{
		// Only reacts to the quest with this fixed id. For that quest, pieces bought earlier are
		// credited at once, using the assignment's own save request rather than a new one.
		if (args.quest.Id == 362)
		{
			using (Dictionary<ActorId, string>.Enumerator enumerator = this._suitPieces.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<ActorId, string> current = enumerator.Current;
					if (GameController.Story.BackPack.GetFirstActorByObjectId(current.Key) != null)
					{
						GameController.Story.QuestMan.CompleteCondition(QuestId.AA3_GetArcticSuit, current.Value, args.ssr);
					}
				}
			}
		}
	}

}
