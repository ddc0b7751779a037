/*
 * Lets the player buy the baby dragon: a click in range asks a yes/no question showing the shop
 * cost, and a Yes with enough coins starts a coroutine that waits for the purchase. On success the
 * BoughtDragon condition is completed, the dragon is hidden, the customisation panel is closed and
 * the player is teleported to the classroom. On failure a generic error message is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lornevel;
using Lornevel.Loca;
using Lornevel.Networking;
using Lornevel.Story;

public class SBQ_DragonBaby_Born : StoryBehaviour
{
	private DragonBaby dragonBaby;

	protected override void DoInit()
	{
		this.dragonBaby = base.GetComponent<DragonBaby>();
	}

	protected override void OnClickInRange()
	{
		string text = TextLocalization.Get("DoYouWantToBuyMessage");
		// The localized text carries a {nbkwetons} placeholder that is replaced by the actor's
		// shop cost, so a cost of 50 puts "50" in its place.
		text = text.Replace("{nbkwetons}", base.Info.Actor.State.ShopCost.ToString());
		MonoSingleton<UIController>.Instance.OpenPanel("QuestionPanel", new QuestionPanelParams
		{
			Text = text
		}, new Action<IPanelController>(this.OnYesAnswered));
	}

	private void OnYesAnswered(IPanelController c)
	{
		UGUIQuestion ugquestion = c as UGUIQuestion;
		// A panel that is not a UGUIQuestion, or any answer other than Yes, leads to nothing.
		if (!(ugquestion == null))
		{
			if (ugquestion.Answer == QuestionPanelAnswers.Yes)
			{
				if (MonoSingleton<ProfileMan>.Instance.Profile.NbCoins < base.Info.Actor.State.ShopCost)
				{
					GameObject activePanel = MonoSingleton<UIController>.Instance.GetActivePanel("CustomisationPanel");
					// With no customisation panel open there is nowhere to show the funds warning,
					// so the answer ends without feedback.
					if (activePanel == null)
					{
						return;
					}
					UGUICustomisationPanelController component = activePanel.GetComponent<UGUICustomisationPanelController>();
					if (component != null)
					{
						component.insufficientFundsPanels.SetActive(true);
					}
				}
				else
				{
					base.StartCoroutine(this.BuyDragon());
				}
			}
		}
	}

	private IEnumerator BuyDragon()
	{
		Purchase purchase = Purchase.PurchaseGameObject(base.Info.Actor.State.ObjectId);
		while (!purchase.IsCompleted)
		{
			yield return null;
		}
		this.OnPurchaseCompleted(purchase.Result);
		yield break;
	}

	private void OnPurchaseCompleted(PurchaseResult result)
	{
		if (result != PurchaseResult.Success)
		{
			MonoSingleton<UIController>.Instance.DisplayMessage(GlobalNames.SomethingWentWrongMessage);
		}
		else
		{
			this.OnPurchaseResultSuccess();
		}
	}

	private void OnPurchaseResultSuccess()
	{
		StateSaveRequest stateSaveRequest = new StateSaveRequest();
		GameController.Story.QuestMan.CompleteCondition(QuestId.QA3_BuyDragon, QuestConditions.QA3_BuyDragon.BoughtDragon, stateSaveRequest);
		stateSaveRequest.Execute();
		// Removing DragonBabyActivator and disabling every child renderer and the canvas hides the
		// dragon, but the actor itself is not destroyed.
		UnityEngine.Object.Destroy(base.GetComponent<DragonBabyActivator>());
		Renderer[] componentsInChildren = base.Info.Actor.ActorInstance.GetComponentsInChildren<Renderer>();
		foreach (Renderer renderer in componentsInChildren)
		{
			renderer.enabled = false;
		}
		this.dragonBaby.SetCanvasEnabled(false);
		if (MonoSingleton<UIController>.Instance.IsPanelActive("CustomisationPanel"))
		{
			MonoSingleton<UIController>.Instance.RemovePanel(MonoSingleton<UIController>.Instance.GetPanel("CustomisationPanel"));
		}
		MonoSingleton<UIController>.Instance.ShowHUD();
		MonoSingleton<GameController>.Instance.PlayerController.Teleport(GlobalNames.ClassRoomSceneName, "SpeurderDragonSpawn");
		base.Actor.ForceLoaderCheck();
	}
}
