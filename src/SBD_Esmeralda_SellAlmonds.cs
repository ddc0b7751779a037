/*
 * Sells the almonds in Esmeralda's shop. It offers the first almond until it is bought. After
 * that, while DA1_FindIngredients is assigned, it highlights the chameleon until the DA1_Almonds
 * timelock passes, then offers the buy-multiple almond. CheckAlmondTimelock re-runs on init, on
 * shop changes and when the timelock passes. Clicking the highlighted chameleon starts the
 * feedback dialog, and ending that dialog activates the timelock.
 */
using System.Collections;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBD_Esmeralda_SellAlmonds : EsmeraldaStoryBehaviour
{
    private static readonly OnelinerCollection EsmeraldaOneliners = new OnelinerCollection(Enumerable.Range(0, 3).Select(i => "oneliner_EsmeraldaA2_" + i).ToArray());
    private bool IsTimelockPassed { get { return TimelockManager.Instance.IsTimelockPassed(TimeLockId.DA1_Almonds); } }

    protected override void DoInit()
    {
        StartCoroutine(CheckAlmondTimelock());
    }

    void OnEnable()
    {
        Messenger.AddListener(Messages.ShopChanged, OnShopChanged);
        // The timelock listener is only needed until the lock passes, and CheckAlmondTimelock
        // removes it once it has.
        if (!IsTimelockPassed)
        {
            Messenger.AddListener(Messages.UnlockedTimelocksUpdated, OnTimelockUpdated);
        }
    }

    void OnDisable()
    {
        Messenger.RemoveListener(Messages.ShopChanged, OnShopChanged);
        Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, OnTimelockUpdated);
    }

    void OnTimelockUpdated()
    {
        if (IsTimelockPassed)
        {
            StartCoroutine(CheckAlmondTimelock());
        }
    }

    void OnShopChanged()
    {
        StartCoroutine(CheckAlmondTimelock());
    }

    protected void OnKameleonClicked()
    {
        var highlight = Kameleon.GetComponent<ActorHighlight>();

        // The highlight doubles as the flag that the feedback dialog is available, so an
        // unhighlighted chameleon only speaks its next oneliner.
        if (highlight != null && highlight.enabled)
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.DA1M1_EsmeraldaFeedbackAmandelnootjes);
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        }
        else
        {
            // Falls back to a 0.5 balloon scale when there is no actorOneliners. Existing balloons
            // are removed first so lines do not stack.
            var sizeMultiplier = actorOneliners != null ? actorOneliners.sizeMultiplier : 0.5f;
            UGUIBalloonController.RemoveBalloons(gameObject);
            UIController.Instance.ShowOnelinerBalloon(BalloonParams.CreateBalloonParams(gameObject, EsmeraldaOneliners.NextSentence, null, sizeMultiplier));
        }
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        // DialogEnded is shared by all dialogs, so other dialogs are ignored and the listener
        // stays until this one ends.
        if (args.dialog != DialogNames.DA1M1_EsmeraldaFeedbackAmandelnootjes)
            return;

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);

        TimelockManager.Instance.ActivateTimelock(TimeLockId.DA1_Almonds);
    }

    IEnumerator CheckAlmondTimelock()
    {
        // Waits for the story state because the almond actors, the shop and the quest checks below
        // depend on it.
        while (!GameController.Story.IsStoryStateLoaded)
        {
            yield return null;
        }

        var actorMan = GameController.Story.ActorMan;
        var firstAlmond = actorMan.GetActorByStateId(InstanceIds.DA1FirstAlmond);
        var shop = GameController.Story.ShopMan.GetShop(ShopNames.KleinThuishuis);

        if (firstAlmond.State.GetBool("ispurchased"))
        {
            // player already has an almond, restore buy multiple state
            if (GameController.Story.QuestMan.IsAssigned(QuestId.DA1_FindIngredients))
            {
                // While the timelock has not passed, the highlight invites the feedback dialog,
                // whose end activates the timelock.
                if (!IsTimelockPassed)
                {
                    SetKameleonHighlight(true);
                }
                else
                {
                    Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, OnTimelockUpdated);
                    SetKameleonHighlight(false);
                    var buyMultipleAlmond = actorMan.GetActorByStateId(InstanceIds.DA1BuyMultipleAlmond);
                    // The ContainsActor checks stop a re-run, such as one started by ShopChanged,
                    // from putting an almond up for sale twice.
                    if (!shop.ContainsActor(buyMultipleAlmond.Id))
                    {
                        var ssr1 = new StateSaveRequest();
                        yield return StartCoroutine(shop.DoSetForSale(buyMultipleAlmond, ssr1));
                        ssr1.Execute();
                    }
                }
            }
        }
        else
        {
            if (!shop.ContainsActor(firstAlmond.Id))
            {
                var ssr2 = new StateSaveRequest();
                yield return StartCoroutine(shop.DoSetForSale(new[] { firstAlmond }, ssr2));
                ssr2.Execute();
            }
        }
    }

    void SetKameleonHighlight(bool value)
    {
        // Adds the highlight on demand, so OnKameleonClicked may still find none until this has
        // run.
        var highlight = Kameleon.GetComponent<ActorHighlight>();
        if (highlight == null)
        {
            highlight = Kameleon.AddComponent<ActorHighlight>();
        }

        highlight.enabled = value;
    }
}
