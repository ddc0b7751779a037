/*
 * Drives a clickable penguin actor whose behaviour follows saved dialog flags and quest state. A
 * start-up coroutine waits for the story and the actors to load, clears the saved "isAngry" flag,
 * and then calls UpdateState. UpdateState maps the flags to a MyStates value and adds or removes a
 * backpack use target. Clicks in range either start the penguin dialog or show a oneliner balloon,
 * depending on that state. While the component is enabled, Messenger events for dialog endings and
 * quest changes write flags and quest progress into the event's save request and then rerun
 * UpdateState.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(ActorHighlight))]
[RequireComponent(typeof(DialogPortraitContainer))]
public class Act4_PenguinBehaviour : MonoBehaviour, IPointerClickHandler {
    private DialogState penguinDialogState;
    private SceneState sceneState;
    /// <summary>
    /// Starts at Uninitialized (0), so the first SetState call with any other value always gets
    /// past the equality check.
    /// </summary>
    private MyStates myState;

    private enum MyStates { Uninitialized = 0, First = 1, TellsSecret = 2, IsAngry = 3, Oneliners = 4 }

    /// <summary>
    /// A click only has an effect when the penguin and the player are at most this far apart;
    /// ShowIconDistance goes to the added BackpackItemTarget.
    /// </summary>
    private static readonly float InteractionDistance = 3f;
    private static readonly float ShowIconDistance = 4f;
    private static readonly int SugarBeansObjectId = 255;
    /// <summary>
    /// These are end nodes of DA4_Pinguins: if the dialog ends on either one, the secret counts as
    /// told.
    /// </summary>
    private static readonly int EndOfSecretDiagNodeOne = 35;
    private static readonly int EndOfSecretDiagNodeTwo = 38;
    private static readonly string OnelinerAnchorName = "OneLinerAnchor";
    private static readonly string PenguinName = "PenguinLeader";
    private static readonly string PenguinUseTargetName = "PenguinUseTarget";
    private static readonly string PenguinNavPoint = "navpoint17";

    /// <summary>
    /// Range(1, 2) yields 1 and 2, giving the keys "oneliner_Pinguin1_01" and
    /// "oneliner_Pinguin1_02".
    /// </summary>
    private static readonly OnelinerCollection PenguinOneliners = new OnelinerCollection(Enumerable.Range(1, 2).Select(i => "oneliner_Pinguin1_0" + i).ToArray());

    /// <summary>
    /// Kept from OnItemPicked so that OnDialogEnded can remove the same item from the backpack once
    /// the use dialog ends.
    /// </summary>
    private ItemPickedParams useIconPickResult;

    void Start() {
        StartCoroutine(InitializeBehaviour());
    }

    public void OnPointerClick(PointerEventData eventData) {
        OnClick();
        eventData.Use();
    }

    private IEnumerator InitializeBehaviour() {
        // Polls once per frame until the story state is loaded and the actors have started,
        // because the dialog and scene state reads below need both.
        while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
            yield return null;

        // reset
        penguinDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_Pinguins);
        // Anger does not survive a reload: a saved true is reset and saved again, so UpdateState
        // below reads false for it.
        if (penguinDialogState.GetBool("isAngry")) {
            penguinDialogState.SetBool("isAngry", false);
            StateSaveRequest.SaveState(penguinDialogState);
        }

        // Cached here for OnDialogEnded, which removes a quest nav icon from it.
        sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();
        UpdateState();
    }

    private void UpdateState() {
        DialogManager DialogMan = GameController.Story.DialogMan;
        bool initialDiagFinished = DialogMan.IsDialogFinished(DialogNames.DA4_Pinguins);
        bool isAngry = DialogMan.GetDialogState(DialogNames.DA4_Pinguins).GetBool("isAngry");
        bool toldSecret = DialogMan.GetDialogState(DialogNames.DA4_Pinguins).GetBool("toldSecret");

        // The branch order sets the priority. toldSecret overrides everything, so a penguin that
        // told the secret stays on oneliners even if isAngry is set. Otherwise an unfinished first
        // dialog takes precedence over anger.
        if (toldSecret) {
            SetState(MyStates.Oneliners);
        } else if (!initialDiagFinished) {
            SetState(MyStates.First);
        } else if (isAngry) {
            SetState(MyStates.IsAngry);
        } else {
            SetState(MyStates.TellsSecret);
        }

        // Runs on every update, because the quest can change without the penguin's own state
        // changing.
        SetUseIcon();
    }

    private void SetUseIcon() {
        DialogManager DialogMan = GameController.Story.DialogMan;
        QuestManager QuestMan = GameController.Story.QuestMan;
        bool birthDayQuestActive = QuestMan.IsActive(QuestId.DA4_BirthGift);
        bool suikerDialogFinished = DialogMan.IsDialogFinished(DialogNames.DA4_PinguinSuikerUseIcon);

        BackpackItemTarget backpackItemTarget = GetComponent<BackpackItemTarget>();

        // The use target exists only while the birth gift quest is active and the use dialog has
        // not finished; after that it is destroyed.
        if (birthDayQuestActive && !suikerDialogFinished) {
            // Added once and then reused; Init is called again on every update.
            if (backpackItemTarget == null) {
                backpackItemTarget = gameObject.AddComponent<BackpackItemTarget>();
                backpackItemTarget.itemPickedTarget = gameObject;
                backpackItemTarget.showIconDistance = ShowIconDistance;
            }

            // Anchors the use icon on the child named PenguinUseTargetName and accepts the object
            // id SugarBeansObjectId.
            backpackItemTarget.Init(gameObject.FindChild(PenguinUseTargetName).transform, SugarBeansObjectId);
        } else if (backpackItemTarget != null) {
            Destroy(backpackItemTarget);
        }
    }

    private void SetState(MyStates state) {

        // Returning early for a repeated state avoids toggling the highlight again.
        if (state == myState)
            return;

        myState = state;
        ActorHighlight highlight = GetComponent<ActorHighlight>();

        // Only First and TellsSecret show the highlight. IsAngry still opens the dialog on click
        // but without a highlight, and Oneliners shows balloons.
        switch (state) {

            case MyStates.First:
                highlight.enabled = true;
                break;

            case MyStates.TellsSecret:
                highlight.enabled = true;
                break;

            case MyStates.IsAngry:
                highlight.enabled = false;
                break;

            case MyStates.Oneliners:
                highlight.enabled = false;
                break;
        }
    }

    /// <summary>
    /// Reacts only when the picked target is the object named PenguinName, and starts the use
    /// dialog with this actor's portraits.
    /// </summary>
    private void OnItemPicked(ItemPickedParams pickResult) {
        if (pickResult.targetObject.name == PenguinName) {
            useIconPickResult = pickResult;
            var portraitsDict = GetComponent<DialogPortraitContainer>().AsDictionary;
            GameController.Story.DialogMan.StartDialog(DialogNames.DA4_PinguinSuikerUseIcon, portraitsDict);
        }
    }

    private void OnDialogEnded(DialogMessageArgs args) {
        // Each dialog check compares the name, because this handler receives the end of every
        // dialog.
        if (args.dialog == DialogNames.DA4_Pinguins) {
            if (args.node == EndOfSecretDiagNodeOne || args.node == EndOfSecretDiagNodeTwo) {
                GetComponent<ActorHighlight>().enabled = false;
                penguinDialogState.SetBool("toldSecret", true);
                // The flag goes into the save request carried by the event instead of being saved
                // on its own.
                args.ssr.Add(penguinDialogState, false);
            }
        }

        // Ending the use dialog completes the "penguin" condition of the birth gift quest, ticks
        // "pinguin" on the receivers checklist, removes the quest target icon at PenguinNavPoint,
        // and removes the used item. All of these changes go into the same save request.
        if (args.dialog == DialogNames.DA4_PinguinSuikerUseIcon) {
            GameController.Story.QuestMan.CompleteCondition(QuestId.DA4_BirthGift, "penguin", args.ssr);

            Actor sugarReceier = GameController.Story.ActorMan.FindActorByName("SugarReceiversList");
            ActorState.EnsureItemOnChecklist(sugarReceier, "pinguin", args.ssr);

            sceneState.RemoveQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, PenguinNavPoint);
            args.ssr.Add(sceneState, false);

            GameController.Story.BackPack.Remove(useIconPickResult.pickedItem.Id, args.ssr);
        }

        // Runs after every dialog end, so the state and the use target follow the flags just
        // changed above.
        UpdateState();
    }

    private void OnClick() {
        // Clicks from farther than InteractionDistance do nothing; for example, a player 3.5 units
        // away is ignored.
        if (Vector3.Distance(transform.position, MonoSingleton<GameController>.Instance.Player.transform.position) > InteractionDistance)
            return;

        if (myState == MyStates.First || myState == MyStates.TellsSecret || myState == MyStates.IsAngry) {
            var portraitsDict = GetComponent<DialogPortraitContainer>().AsDictionary;
            GameController.Story.DialogMan.StartDialog(DialogNames.DA4_Pinguins, portraitsDict);
        }

        if (myState == MyStates.Oneliners) {
            // Any balloon already on this object is cleared first, so only one oneliner shows at a
            // time.
            UGUIBalloonController.RemoveBalloons(gameObject);
            MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(new BalloonParams(gameObject, PenguinOneliners.NextSentence, OnelinerAnchorName));
        }
    }

    private void OnEnable() {
        // Listeners are added on enable and removed on disable in matching pairs, so a disabled
        // penguin ignores dialog and quest events.
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
    }

    private void OnDisable() {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
    }

    /// <summary>
    /// Any quest assignment, update or completion reruns UpdateState, whichever quest it concerns.
    /// </summary>
    private void OnQuestUpdated(QuestMessageArgs args) {
        UpdateState();
    }
}
