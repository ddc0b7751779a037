/*
 * Drives Esmeralda from the DA4_MouseShoes timelock. Before the timelock passes, clicks start her
 * dialog. After it passes, she shows one-liners and her advert panels are switched on. Once the
 * timelock has passed, DoCheckMouseShoes makes sure a separate mouse-shoes actor flagged
 * isEsmeraldaItem exists, cloning the template if needed, and lists it in her shop unless it is
 * bought. A timelock listener is registered only while the timelock is still locked and drives
 * that check when it unlocks.
 */
using System;
using System.Collections;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof (Animator))]
[RequireComponent(typeof (ActorHighlight))]
[RequireComponent(typeof (DialogPortraitContainer))]
public class Act4_EsmeraldaBehaviour : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Both the template actor and its clones share this object id, so the lookup below returns
    /// both kinds.
    /// </summary>
    private static readonly int MuisPantoffelsId = 282;
    private static readonly float InteractionDistance = 6f;
    private static readonly float OneLinerBalloonSize = 0.5f;
    private static readonly string OnelinerAnchorName = "OneLinerAnchor";

    private Actor esmeraldaMouseShoes;

    /// <summary>
    /// Static, so every instance shares one sentence sequence. Range(0, 7) gives keys ending in _0
    /// through _6.
    /// </summary>
    private static readonly OnelinerCollection EsmeraldaOneliners = new OnelinerCollection(
            Enumerable.Range(0, 7).Select(i => "oneliner_EsmeraldaA2_" + i).ToArray());

    private MyStates myState;

    private enum MyStates
    {
        Uninitialized,
        InDialog,
        Oneliners
    }

    public GameObject[] esmeraldaReclamePanels;

    /// <summary>
    /// Asked fresh on every read, never cached.
    /// </summary>
    private bool IsTimelockPassed
    {
        get { return MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.DA4_MouseShoes); }

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        eventData.Use();
    }

    private void Start()
    {
        StartCoroutine(InitializeBehaviour());
    }

    private IEnumerator InitializeBehaviour()
    {
        while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
            yield return 0;

        // Starts with the panels hidden; entering Oneliners shows them.
        SetEsmeraldaReclame(false);
        StartCoroutine(DoCheckMouseShoes());

        UpdateState();
    }

    private IEnumerator DoCheckMouseShoes()
    {
        // Already true when called from initialization, but the call from the timelock message can
        // arrive earlier.
        while (!GameController.Story.ActorMan.AreActorsStarted)
            yield return null;

        var actorMan = GameController.Story.ActorMan;

        if (!IsTimelockPassed)
            yield break;

        // Once the timelock has passed, later timelock messages no longer re-run this check.
        Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, OnTimelockUpdated);
        bool foundEsmeraldaMouseShoes = false;

        var actors = actorMan.FindActorsByObjectId(MuisPantoffelsId);
        if(actors != null)
        {
            // If several actors carry the flag, the last one in the list is used.
            foreach (Actor a in actors)
            {
                if (a.State.GetBool("isEsmeraldaItem"))
                {
                    foundEsmeraldaMouseShoes = true;
                    esmeraldaMouseShoes = a;
                }
            }
        }

        if (!foundEsmeraldaMouseShoes)
        {
            // mouse shoes are not on available list => initialize

            StateSaveRequest ssr = new StateSaveRequest();

            // create new instances so that the originals are available in update actorlist for other scenes too
            var mouseShoesTemplate = GameController.Story.ActorMan.FindActorByObjectId(MuisPantoffelsId);
            // A new actor is created so the template stays untouched; it is flagged and saved at
            // once so the next check finds it.
            esmeraldaMouseShoes = GameController.Story.ActorMan.CreateNewActor(mouseShoesTemplate);
            esmeraldaMouseShoes.Init(MonoSingleton<GameController>.Instance.CurrentScene);

            esmeraldaMouseShoes.State.SetBool("isEsmeraldaItem", true);

            ssr.Add(esmeraldaMouseShoes.State, false);
            ssr.Execute();

        }

        // If not bought, add it back to the shop
        if (!esmeraldaMouseShoes.State.GetBool("ispurchased"))
            GameController.Story.ShopMan.GetShop(ShopId.Esmeralda).SetForSale(esmeraldaMouseShoes);
    }

    private void SetEsmeraldaReclame(bool p)
    {
        foreach (var esmeraldaReclamePanel in esmeraldaReclamePanels)
        {
            esmeraldaReclamePanel.SetActive(p);
        }
    }

    private void UpdateState()
    {
        // The state depends only on the timelock; quest and dialog messages just re-check it.
        SetState(IsTimelockPassed ? MyStates.Oneliners : MyStates.InDialog);
    }

    private void SetState(MyStates state)
    {
        if (state == myState) return;
        myState = state;

        var actorHighlight = gameObject.GetComponent<ActorHighlight>();

        switch (state)
        {
            case MyStates.InDialog:
                {
                    gameObject.GetComponent<ActorHighlight>().enabled = true;

                    SetEsmeraldaReclame(false);

                    // InDialog enables the highlight above whether or not the dialog is finished.
                    if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA4_Esmeralda))
                    {
                        actorHighlight.enabled = true;
                    }

                }
                break;
            case MyStates.Oneliners:
                {
                    SetEsmeraldaReclame(true);

                    actorHighlight.enabled = false;
                }
                break;
        }
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.DA4_Esmeralda)
            gameObject.GetComponent<ActorHighlight>().enabled = false;

        UpdateState();
    }

    private void OnClick()
    {
        // A click counts only within 6 units; for example, a player 7 units away is ignored.
        if (Vector3.Distance(transform.position, MonoSingleton<GameController>.Instance.Player.transform.position) > InteractionDistance)
            return;

        if (myState == MyStates.InDialog)
        {
            var dialogParams = GetComponent<DialogPortraitContainer>().AsDictionary;
            GameController.Story.DialogMan.StartDialog(DialogNames.DA4_Esmeralda, dialogParams);
        }
        if (myState == MyStates.Oneliners)
        {
            UGUIBalloonController.RemoveBalloons(gameObject);
            // Clears old balloons and advances the shared sentence sequence with NextSentence.
            MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(BalloonParams.CreateBalloonParams(gameObject, EsmeraldaOneliners.NextSentence, OnelinerAnchorName, OneLinerBalloonSize));
        }
    }

    private void OnEnable()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);

        // Registered only if the timelock had not passed at enable time.
        if (!IsTimelockPassed)
            Messenger.AddListener(Messages.UnlockedTimelocksUpdated, OnTimelockUpdated);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);

        // Removed unconditionally, whether or not it was added in OnEnable.
        Messenger.RemoveListener(Messages.UnlockedTimelocksUpdated, OnTimelockUpdated);
    }

    private void OnTimelockUpdated()
    {
        StartCoroutine(DoCheckMouseShoes());
        UpdateState();
    }

    private void OnQuestUpdated(QuestMessageArgs args)
    {
        UpdateState();
    }

}
