/*
 * Dialog for an active timelock that offers to buy it off with coins, to wait, or to open the
 * trainer. Open reads the days left, picks singular or plural localized texts and formats the days
 * and cost into them. It shows either the buy button or the trainer button depending on the coin
 * balance, then loads and plays the reminder audio. Buy starts a purchase and polls it each frame.
 * On success it logs, refreshes timelock data and opens a confirmation panel whose OK callback
 * refreshes again and plays the player's cheer animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lornevel;
using Lornevel.Loca;
using Lornevel.Networking;
using Lornevel.Story;

public class UGUITimelockDialogPanel : Lornevel.UI.UGUIBasePanelController
{
  private static readonly string waitButtonKey = "timelockHUD_wait_button";
  private static readonly string waitButton1DayKey = "timelockHUD_wait_button_1day";
  private static readonly string waitTextLocaKey = "timelockHUD_wait_fulltext_part1";
  private static readonly string waitText1DayLocaKey = "timelockHUD_wait_fulltext_part1_1day";
  private static readonly string buyTextLocaKey = "timelockHUD_buy_fulltext";
  private static readonly string buyText1DayLocaKey = "timelockHUD_buy_fulltext_1day";

  public Text title;
  public Text buyText;
  public Text waitText;
  public Text buyButtonLabel;
  public Text waitButtonLabel;
  public Text buyNotPossibleText;
  public Button buyButton;
  public Button trainerButton;

  private int _daysLeft;

  /// <summary>
  /// 100 coins per remaining day, so 3 days cost 300.
  /// </summary>
  private int Cost
  {
    get { return _daysLeft * 100; }
  }

  public void Open()
  {
    var timelocks = MonoSingleton<TimelockManager>.Instance;
    _daysLeft = timelocks.DaysLeft;
    // With no days left the panel is closed; the rest of Open still runs afterwards.
    if (_daysLeft == 0)
    {
      OnExitClicked();
    }

    // Exactly one day selects the singular wording.
    waitButtonLabel.text = TextLocalization.Get(_daysLeft == 1 ? waitButton1DayKey : waitButtonKey);
    waitText.text = TextLocalization.Get(_daysLeft == 1 ? waitText1DayLocaKey : waitTextLocaKey);
    buyText.text = TextLocalization.Get(_daysLeft == 1 ? buyText1DayLocaKey : buyTextLocaKey);
    title.text = TextLocalization.Get(timelocks.GetReminderKey(timelocks.ActiveTimelockId));

    // The buy text takes the days as {0} and the cost as {1}. With 2 days it gets 2 and 200. The
    // button labels format into the text they already hold.
    buyText.text = string.Format(buyText.text, _daysLeft, Cost);
    waitText.text = string.Format(waitText.text, _daysLeft);
    buyButtonLabel.text = string.Format(buyButtonLabel.text, Cost);
    waitButtonLabel.text = string.Format(waitButtonLabel.text, _daysLeft);

    // The buy button needs the full cost in coins; otherwise the trainer button and a notice are
    // shown.
    var canBuy = MonoSingleton<ProfileMan>.Instance.Profile.NbCoins >= Cost;
    buyButton.gameObject.SetActive(canBuy);
    trainerButton.gameObject.SetActive(!canBuy);
    buyNotPossibleText.gameObject.SetActive(!canBuy);

    var reminderKey = timelocks.GetReminderKey(timelocks.ActiveTimelockId);
    var daysLeft = timelocks.DaysLeft;
    // Clip names are the reminder key plus the buy and wait texts suffixed with the day count.
    // With 3 days the buy clip is "timelockHUD_buy_fulltext_3".
    var audioNames = new List<string>
    {
      reminderKey,
      string.Format("timelockHUD_buy_fulltext_{0}", daysLeft),
      string.Format("timelockHUD_wait_fulltext_part1_{0}", daysLeft)
    };
    StartCoroutine(PlayTimelockAudio(audioNames));
  }

  public void Buy()
  {
    var timelockId = MonoSingleton<TimelockManager>.Instance.ActiveTimelockId;
    var purchase = Purchase.PurchaseTimelock(timelockId);
    StartCoroutine(WaitForPurchaseResult(purchase, timelockId));
  }

  private IEnumerator WaitForPurchaseResult(Purchase purchase, string timelock)
  {
    while (!purchase.IsCompleted)
    {
      yield return null;
    }

    var timelocks = MonoSingleton<TimelockManager>.Instance;
    // Any result other than Success or Unknown just closes the panel.
    switch (purchase.Result)
    {
      case PurchaseResult.Success:
        var messageKey = timelocks.GetPurchasedMessageKey(timelocks.ActiveTimelockId);
        GoogleAnalyticsHelper.LogEvent("Timelocks", "MadePurchase", timelocks.ActiveTimelockId, Cost);
        timelocks.UpdateTimelockData();
        StartCoroutine(ShowPurchaseMessage(messageKey));
        break;
      case PurchaseResult.Unknown:
        Debug.LogWarning(string.Format("Unknow Error while purchasing timelock {0}, something is not right", timelock));
        break;
    }

    OnExitClicked();
  }

  private void OnOkAnswered(IPanelController result)
  {
    var timelocks = MonoSingleton<TimelockManager>.Instance;
    timelocks.UpdateTimelockData();
    GoogleAnalyticsHelper.LogEvent("Timelocks", "ChoseToWait", timelocks.ActiveTimelockId, Cost);
    MonoSingleton<GameController>.Instance.PlayerController.PlayCheerAnim();
  }

  public void Wait()
  {
    OnExitClicked();
  }

  public void Trainer()
  {
    GoogleAnalyticsHelper.LogEvent("Timelocks", "WentToTrainer", MonoSingleton<TimelockManager>.Instance.ActiveTimelockId, Cost);
    RepetitiaStarter.OpenTrainer();
    OnExitClicked();
  }

  private IEnumerator PlayTimelockAudio(List<string> audioNames)
  {
    var timelocks = MonoSingleton<TimelockManager>.Instance;
    // Audio loads asynchronously and is polled each frame before any clip is used.
    timelocks.LoadAudio();
    while (!timelocks.IsAudioLoaded)
    {
      yield return null;
    }

    PlayAudios(audioNames, true);
  }

  private IEnumerator ShowPurchaseMessage(string audioName)
  {
    var timelocks = MonoSingleton<TimelockManager>.Instance;
    timelocks.LoadAudio();
    while (!timelocks.IsAudioLoaded)
    {
      yield return null;
    }

    var clip = timelocks.GetTimelockAudio(audioName);
    // The confirmation text comes from the purchased-message key for the active timelock, and its
    // clip is the one named by audioName.
    MonoSingleton<UIController>.Instance.OpenPanel("OneAnswerQuestionPanel",
      new QuestionPanelParams
      {
        Text = TextLocalization.Get(timelocks.GetPurchasedMessageKey(timelocks.ActiveTimelockId)),
        audioClip = clip
      },
      OnOkAnswered);
    OnExitClicked();
  }
}
