/*
 * Shows one of a numbered set of oneliner balloons when the kangaroo is clicked within range,
 * going through every line in shuffled order before reshuffling. The key prefix depends on the
 * "WonMarbleGame" bool in the kangaroo dialog state and is reread after each dialog end and each
 * quest assign, update or complete message. Start waits for the story state and actors before
 * reading that state, subscribing and building the first shuffle.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using System.Linq;

using Lornevel;
using Lornevel.Story;


public class OnelinerOnClickKangaroo : MonoBehaviour, IPointerClickHandler {
    /// <summary>
    /// Added to the shuffled index, so with the defaults the key ends in 1, 2 or 3.
    /// </summary>
    public int OnelinerStartIndex = 1;
    public int OnelinersCount = 3;
    public string afterPlayerWonOnelinerPrefix = "oneliner_KangoeChamp_naSpeurderWon_0";
    public string anchorName = "OneLinerAnchor";
    public string beforePlayerWonOnelinerPrefix = "oneliner_KangoeChamp_voorSpeurderWon_0";
    public float interactionDistance = 3f;
    public float sizeMultiplier = 1f;

    /// <summary>
    /// Empty until Start; OnClick reshuffles whenever its length differs from OnelinersCount, which
    /// also covers a count changed at runtime.
    /// </summary>
    int[] playlist = new int[0];
    int currentOneliner = 0;

    DialogState kangarooDialogState;
    string prefix;

    public void OnPointerClick(PointerEventData eventData) {
        OnClick();
        eventData.Use();
    }

    /////////////////////////////////////////////////////////////

    IEnumerator Start() {
        while(!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted) yield return null;

        kangarooDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA3_Kangoeroe);

        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);

        SetOneLiners();
        RandomizeOneliners();
    }

    void SetOneLiners() {
        // Uses the dialog state fetched once in Start.
        var hasWonMarbleGame = kangarooDialogState.GetBool("WonMarbleGame");
        if(!hasWonMarbleGame) {
            prefix = beforePlayerWonOnelinerPrefix;
        } else {
            prefix = afterPlayerWonOnelinerPrefix;
        }
    }

    void RandomizeOneliners() {
        // A random sort key per element gives a shuffle: a count of 3 may give [2, 0, 1].
        playlist = Enumerable.Range(0, OnelinersCount).OrderBy(i => Random.value).ToArray();
        currentOneliner = 0;
    }

    void OnClick() {
        if(playlist.Count() != OnelinersCount) RandomizeOneliners();
        if(!enabled) return;
        // A click beyond interactionDistance shows nothing and does not advance the playlist.
        if(Vector3.Distance(MonoSingleton<GameController>.Instance.Player.transform.position, transform.position) > interactionDistance) return;

        // Clears balloons already on this object so only one line shows at a time.
        UGUIBalloonController.RemoveBalloons(this.gameObject);

        // dit is zodat alle onelinertjes worden weergegeven
        int i = playlist[currentOneliner] + OnelinerStartIndex;

        var o = prefix + i;
        MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(BalloonParams.CreateBalloonParams(gameObject, o, anchorName, sizeMultiplier));

        // onelinertje klaar, ga naar de volgende
        if(++currentOneliner >= OnelinersCount) {
            currentOneliner = 0;
            playlist = playlist.OrderBy(n => Random.value).ToArray();
        }
    }

    /////////////////////////////////////////////////////////////

    void OnDisable() {
        // Listeners are added in Start, but this removes them on every disable.
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
    }


    void OnQuestUpdated(QuestMessageArgs args) {
        SetOneLiners();
    }

    void OnDialogFinished(DialogMessageArgs args) {
        SetOneLiners();
    }
}
