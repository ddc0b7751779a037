/*
 * Shows shuffled oneliner balloons when the peacock is clicked within range, like the kangaroo,
 * but switches between a grey and a colored set of lines. Whether DA3_PaintPeacock is completed
 * chooses the count, start index and prefix of the active set, and that choice is rechecked on
 * every dialog end and quest message. Message subscriptions follow OnEnable and OnDisable, while
 * the first set and shuffle wait in DoInit for story state and actors.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using System.Linq;

using Lornevel;
using Lornevel.Story;


public class OnelinerOnClickPeacock : MonoBehaviour, IPointerClickHandler {
	int[] playlist = new int[0];
	int currentOneliner = 0;

	public int coloredOnelinersCount = 4;
	/// <summary>
	/// With the defaults, colored keys end in 5 to 8 and grey keys in 1 to 4.
	/// </summary>
	public int coloredOnelinersStartIndex = 5;

	public int greyOnelinersCount = 4;
	public int greyOnelinersStartIndex = 1;

	public string anchorName = "OneLinerAnchor";
	public string greyOnelinerPrefix = "oneliner_Pauw1_A3_";
	public string happyOnelinerPrefix = "oneliner_PauwV_A3_";
	public float interactionDistance = 3f;
	public float sizeMultiplier = 1f;

	/// <summary>
	/// The active set copied from the grey or colored settings by SetOneLiners; zero or null until
	/// DoInit runs.
	/// </summary>
	int onelinerCount;
	int onelinerStartIndex;
	string onelinerPrefix;

	public void OnPointerClick(PointerEventData eventData) {
		OnClick();
		eventData.Use();
	}

	/////////////////////////////////////////////////////////////

	void Start() {
		StartCoroutine(DoInit());
	}

	IEnumerator DoInit() {
		while(!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
			yield return null;

		SetOneLiners();
		RandomizeOneliners();
	}

	void SetOneLiners() {
		if(!GameController.Story.QuestMan.IsCompleted(QuestId.DA3_PaintPeacock)) {
			onelinerCount = greyOnelinersCount;
			onelinerStartIndex = greyOnelinersStartIndex;
			onelinerPrefix = greyOnelinerPrefix;
		} else {
			onelinerCount = coloredOnelinersCount;
			onelinerStartIndex = coloredOnelinersStartIndex;
			onelinerPrefix = happyOnelinerPrefix;
		}
	}

	void RandomizeOneliners() {
		// Shuffles indices 0 to onelinerCount minus 1 with a random sort key.
		playlist = Enumerable.Range(0, onelinerCount).OrderBy(i => Random.value).ToArray();
		currentOneliner = 0;
	}

	void OnClick() {
		// Reshuffles when the active set changed to a different count; with the default counts
		// both 4, a switch keeps the current order and only the prefix and offset change.
		if(playlist.Count() != onelinerCount) RandomizeOneliners();
		if(!enabled) return;
		// Out of range clicks are ignored without advancing the playlist.
		if(Vector3.Distance(MonoSingleton<GameController>.Instance.Player.transform.position, transform.position) > interactionDistance) return;

		UGUIBalloonController.RemoveBalloons(this.gameObject);

		// dit is zodat alle onelinertjes worden weergegeven
		int i = playlist[currentOneliner] + onelinerStartIndex;

		var o = onelinerPrefix + i;
		MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(BalloonParams.CreateBalloonParams(gameObject, o, anchorName, sizeMultiplier));

		// onelinertje klaar, ga naar de volgende
		if(++currentOneliner >= onelinerCount) {
			currentOneliner = 0;
			playlist = playlist.OrderBy(n => Random.value).ToArray();
		}
	}

	/////////////////////////////////////////////////////////////

	void OnEnable() {
		// Subscribed on enable, so messages can call SetOneLiners before DoInit has finished.
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
	}

	void OnDisable() {
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
	}

	/////////////////////////////////////////////////////////////

	void OnQuestUpdated(QuestMessageArgs args) {
		SetOneLiners();
	}

	void OnDialogFinished(DialogMessageArgs args) {
		SetOneLiners();
	}
}
