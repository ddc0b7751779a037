/*
 * Sells a crate through the potato-selling dialog while AA3_ExecuteActionPlanCalypsoBar is
 * assigned. A click starts the dialog, and ending on node 6 buys the object through a polled
 * purchase. Success stores it in the backpack, clears the behaviour and refreshes coins; any other
 * result shows an error.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using Lornevel.Networking;

public class SBA_NormanCrate_ForSaleForCalypso : StoryBehaviour 
{
	private bool _busy;
	protected override void DoInit ()
	{
		Actor.Highlighted = IsPurchasable;
	}
	protected override void OnClickInRange ()
	{
		if(IsPurchasable && !_busy)
		{
			_busy = true;
			// The listener is added per click and removed when this dialog ends, so endings of
			// other dialogs in between fail the name check and are ignored.
			Messenger.AddListener<DialogMessageArgs> (Messages.DialogEnded, OnDialogFinished);
			GameController.Story.DialogMan.StartDialog (DialogNames.AA3_NormanSellsPotatoes);
		}
	}
	void OnDialogFinished(DialogMessageArgs args)
	{
		if(args.dialog == DialogNames.AA3_NormanSellsPotatoes)
		{
			Messenger.RemoveListener<DialogMessageArgs> (Messages.DialogEnded, OnDialogFinished);
			if (args.node == 6) 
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
		// Clearing _busy here lets the player retry after a failed purchase.
		_busy = false;
		UIController.Instance.DisplayMessage(GlobalNames.SomethingWentWrongMessage);
	}
	private bool IsPurchasable { get { return GameController.Story.QuestMan.IsAssigned(QuestId.AA3_ExecuteActionPlanCalypsoBar); } }
	private void OnPurchaseResultSuccess()
	{
		StateSaveRequest request = new StateSaveRequest();
		Actor.Highlighted = false;
		Actor.AddToBackPack(request, AddToBackpackAcquireOption.WhenNew);			
		Actor.State.CurrentBehaviour = string.Empty;
		request.Execute();
	}
}
