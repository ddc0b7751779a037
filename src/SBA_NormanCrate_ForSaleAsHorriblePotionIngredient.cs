/*
 * Sells a crate through a dialog once AA3_FindRecipeHorriblePotion is completed. Subclasses supply
 * the dialog and the node that confirms a purchase. A click starts the dialog and subscribes to
 * its end. Ending on the purchase node runs a purchase coroutine, which on success stores the item
 * in the backpack, clears the behaviour and refreshes coins.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using Lornevel.Networking;

public abstract class SBA_NormanCrate_ForSaleAsHorriblePotionIngredient : StoryBehaviour 
{
	/// <summary>
	/// Set on click and cleared only on a declined dialog or a failed purchase, so after a
	/// successful sale further clicks are ignored.
	/// </summary>
	private bool _busy;
	protected abstract string OnClickDialog { get; }
	protected abstract int PurchaseDialogNode { get; }

	protected override void DoInit ()
	{
		Actor.Highlighted = IsPurchasable;
	}
	protected override void OnClickInRange ()
	{
		if(IsPurchasable && !_busy)
		{
			_busy = true;
			Messenger.AddListener<DialogMessageArgs> (Messages.DialogEnded, OnDialogFinished);
			GameController.Story.DialogMan.StartDialog (OnClickDialog);
		}
	}
	void OnDialogFinished(DialogMessageArgs args)
	{
		if(args.dialog == OnClickDialog)
		{
			Messenger.RemoveListener<DialogMessageArgs> (Messages.DialogEnded, OnDialogFinished);
			if (args.node == PurchaseDialogNode) 
			{
				StartCoroutine(DoPurchase());	
			} 
			else 
			{
				_busy = false;
			}
		}
	}	
	private IEnumerator DoPurchase()
	{
		Purchase purchase = Purchase.PurchaseGameObject(Actor.State.ObjectId);
		while(!purchase.IsCompleted) yield return null;
		switch (purchase.Result) 
		{
		case PurchaseResult.Success:
		{
			OnPurchaseResultSuccess();
			//update the coins
			ProfileMan.Instance.Profile.UpdateCoins();
			yield break;
		}
		}
		_busy = false;
		UIController.Instance.DisplayMessage(GlobalNames.SomethingWentWrongMessage);
	}
	private bool IsPurchasable { get { return GameController.Story.QuestMan.IsCompleted(QuestId.AA3_FindRecipeHorriblePotion); } }
	private void OnPurchaseResultSuccess()
	{
		StateSaveRequest request = new StateSaveRequest();
		Actor.Highlighted = false;
		Actor.AddToBackPack(request, AddToBackpackAcquireOption.WhenNew);			
		Actor.State.CurrentBehaviour = string.Empty;
		request.Execute();
	}
}
