/*
 * Offers the displayed actor for sale. SetDisplayObject compares the profile's coins with the
 * actor's shop cost and shows either the confirm controls or the insufficient-funds message.
 * Confirming hands the actor to the display's PurchaseHandler. Until its callback runs, the widget
 * reports IsBlockingDisplayPanelExit and disables Esc closing, so UGUIDisplayItemController
 * refuses to close.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Networking;
using Lornevel.Loca;
using UnityEngine.UI;

public class UGUIPurchaseWidget : Widget
{
	public AudioClip purchaseAudio;
	public AudioClip[] openAudio;
	public GameObject insufficientFunds;
	public GameObject confirmLabel;
	public GameObject confirmButton;
	public GameObject cancelButton;
	public GameObject okNoBuyButton;
	public GameObject purchaseAnimation;
	public Text itemTitle;
	public Text itemDescription;
	public Text itemCost;
	public Text currentFunds;

	private ActorDisplay actorDisplay;
	private bool blockingDisplayPanelExit;

	private static readonly Color enoughFundsColor = new Color(0.96f, 0.901f, 0.65f, 1.0f);
	private static readonly Color insufficientFundsColor = new Color(0.925f, 0.25f, 0.25f, 1.0f);

	#region implemented abstract members of Widget
	public override bool IsBlockingDisplayPanelExit
	{
		get
		{
			return blockingDisplayPanelExit;
		}
	}
	public void OnEnable ()
	{
		currentFunds.text = string.Format("{0} {1}", MonoSingleton<ProfileMan>.Instance.Profile.NbCoins, TextLocalization.Get("Coins"));

		// Random.Range with int bounds excludes the upper bound, so any clip in openAudio can be
		// picked.
		MonoSingleton<UIController>.Instance.OneShot(openAudio[Random.Range(0,openAudio.Length)]);
	}

	public void HideButtons()
	{
		confirmButton.SetActive(false);
		cancelButton.SetActive(false);
	}

	public override void SetDisplayObject(WidgetDisplay display)
	{
		itemTitle.text = display.Title;
		itemDescription.text = display.Description;

		actorDisplay = (display as ActorDisplay);
		itemCost.text = actorDisplay.Actor.State.ShopCost.ToString();
		// A player with 40 coins facing a cost of 50 gets the red cost, the insufficient-funds
		// message and only the OK button.
		SetPurchaseMode(MonoSingleton<ProfileMan>.Instance.Profile.NbCoins >= actorDisplay.Actor.State.ShopCost);
	}

	private void SetPurchaseMode(bool purchase)
	{
		confirmButton.SetActive(purchase);
		cancelButton.SetActive(purchase);
		confirmLabel.SetActive(purchase);
		insufficientFunds.SetActive(!purchase);
		okNoBuyButton.SetActive(!purchase);
		itemCost.color = purchase?enoughFundsColor:insufficientFundsColor;
	}
	#endregion

	public void OnPurchaseCanceled()
	{
		Close();
	}

	public void OnPurchaseConfirmed()
	{
		blockingDisplayPanelExit = true;
		DisplayPanel.CloseOnEsc = false;
		// Hiding the buttons also prevents a second confirm while the purchase is pending.
		HideButtons();
		if(actorDisplay.PurchaseHandler == null)
		{
			Debug.LogError("PurchaseHandler of actorDisplay is null", actorDisplay);
			return;
		}

		actorDisplay.PurchaseHandler.BuyItem(actorDisplay.Actor, (success) => {
			blockingDisplayPanelExit = false;
			DisplayPanel.CloseOnEsc = true;								

			if(success)
			{
				Actions.PressedButtonAction("BoughtShopItem");
				MonoSingleton<UIController>.Instance.OneShot(purchaseAudio);
				this.purchaseAnimation.SetActive(true);
				// Closes once the purchase sound has played for its length. Invoke finds Close by
				// its name.
				Invoke("Close", purchaseAudio.length);
				Actions.PressedButtonAction("MadeActorPurchase");
			}
			else
			{
				PlayerOneliners.SpeakOneliner(OnelinerCatagory.NoMoney, 1f, true, false);
			}
		});
	}

	private void Close()
	{
		DisplayPanel.OnExitClicked();
	}
}
