/*
 * Runs a parrot whose only interaction state shows one-liner balloons when it is clicked within
 * range. After the story and actors have loaded, and again on every quest message or dialog
 * ending, UpdateState sets that state and refreshes the sugar use icon. Handing over the sugar
 * starts a gift dialog. When that dialog ends, the code completes the "parrot" quest condition,
 * ticks the checklist, removes the marker and removes the given item.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Lornevel;
using Lornevel.Story;

using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(ActorHighlight))]
[RequireComponent(typeof(DialogPortraitContainer))]
public class Act4_ParrotBehaviour : MonoBehaviour, IPointerClickHandler
{

	/// <summary>
	/// Clicks from farther than 3 units from the player are ignored. The use icon is shown within 4
	/// units.
	/// </summary>
	private readonly static float InteractionDistance = 3f;
	private readonly static float ShowIconDistance = 4f;
	private readonly static int SugarObjectId = 255;
	private readonly static string OnelinerAnchorName = "OnelinerAnchor";

	private readonly static string ParrotName =	"ParrotLeader";
	private readonly static string ParrotUseTargetName = "ParrotUseTarget";
	private readonly static string ParrotNavPoint =	"navpoint20";

	/// <summary>
	/// Builds three keys: for example, i = 1 gives "oneliner_Papegaai1_01", and the last is
	/// "oneliner_Papegaai1_03".
	/// </summary>
	private readonly static OnelinerCollection ParrotOneliners =
		new OnelinerCollection(
			(from i in Enumerable.Range(1, 3) select "oneliner_Papegaai1_0" + i).ToArray());

	/// <summary>
	/// Uninitialized makes the first SetState(Oneliners) call apply.
	/// </summary>
	private MyStates myState = MyStates.Uninitialized;
	private enum MyStates { Uninitialized, Oneliners }

	private SceneState sceneState;
	private ItemPickedParams useIconPickResult;

	void Start()
	{
		StartCoroutine(InitializeBehaviour());
	}

	IEnumerator InitializeBehaviour()
	{
		// Polls once per frame until both the story state and the actors are ready.
		while (!GameController.Story.IsStoryStateLoaded
			||!GameController.Story.ActorMan.AreActorsStarted)
			yield return null;

		sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();
		UpdateState();
	}

	void UpdateState()
	{
		SetState(MyStates.Oneliners);

		SetUseIcon();
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		OnClick();
		eventData.Use();
	}

	/// <summary>
	/// Shows the use icon while the gift quest is active and the parrot's gift dialog is
	/// unfinished, and otherwise destroys an existing target. Init runs only when the component is
	/// created.
	/// </summary>
	void SetUseIcon()
	{
		var dialogMan = GameController.Story.DialogMan;
		var questMan = GameController.Story.QuestMan;

		bool giftQuestIsActive =
			questMan.IsActive(QuestId.DA4_BirthGift);
		bool parrotGifted =
			dialogMan.IsDialogFinished(DialogNames.DA4_PapegaaienSuikerUseIcon);
		var myUseIconTarget = GetComponent<BackpackItemTarget>();

		if (giftQuestIsActive && !parrotGifted)
		{
			if (myUseIconTarget == null)
			{
				myUseIconTarget =
					gameObject.AddComponent<BackpackItemTarget>();
				myUseIconTarget.itemPickedTarget = gameObject;
				myUseIconTarget.showIconDistance = ShowIconDistance;
				myUseIconTarget.Init(
					gameObject.FindChild(ParrotUseTargetName).transform,
					SugarObjectId);
			}
		}
		else if (myUseIconTarget != null)
		{
			Destroy(myUseIconTarget);
		}
	}

	/// <summary>
	/// Oneliners turns the highlight off. As no state turns it back on, it stays off.
	/// </summary>
	void SetState(MyStates state)
	{
		if (state == myState)
			return;
		myState = state;

		var highlight = GetComponent<ActorHighlight>();
		switch (state)
		{
			case MyStates.Oneliners:
				highlight.enabled = false;
				break;
			default:
				return;
		}
	}

	/// <summary>
	/// Acts only when the pick targets ParrotLeader. The pick is stored so the item can be removed
	/// when the gift dialog ends.
	/// </summary>
	void OnItemPicked(ItemPickedParams pickResult)
	{
		if (pickResult.targetObject.name == ParrotName)
		{
			useIconPickResult = pickResult;
			var dialogMan = GameController.Story.DialogMan;
			var dpc = GetComponent<DialogPortraitContainer>();

			dialogMan.StartDialog(
				DialogNames.DA4_PapegaaienSuikerUseIcon,
				dpc.AsDictionary);
		}
	}

	/// <summary>
	/// UpdateState runs after every dialog ending, so the use icon disappears once the gift dialog
	/// counts as finished.
	/// </summary>
	void OnDialogEnded(DialogMessageArgs args)
	{

		if (args.dialog == DialogNames.DA4_PapegaaienSuikerUseIcon)
		{
			GameController.Story.QuestMan.CompleteCondition(
				QuestId.DA4_BirthGift, "parrot", args.ssr);

			var sugarReceiversList = GameController.Story.ActorMan.FindActorByName(
				"SugarReceiversList");
			ActorState.EnsureItemOnChecklist(
				sugarReceiversList, "papegaai", args.ssr);

			sceneState.RemoveQuestNavIcon(
				QuestId.DA4_BirthGift,
				QuestNavInfo.QuestIconType.QuestTarget,
				ParrotNavPoint);
			args.ssr.Add(sceneState);

			// Relies on useIconPickResult set in OnItemPicked before the gift dialog started.
			GameController.Story.BackPack.Remove(useIconPickResult.pickedItem.Id, args.ssr);
		}

		UpdateState();
	}

	void OnClick()
	{
		if (Vector3.Distance(
				transform.position,
				MonoSingleton<GameController>.Instance.Player.transform.position)
			> InteractionDistance)
			return;

		if (myState == MyStates.Oneliners)
		{
			// Existing balloons on the parrot are removed first, so repeated clicks do not stack
			// balloons.
			UGUIBalloonController.RemoveBalloons(gameObject);
			MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(
				new BalloonParams(gameObject, ParrotOneliners.NextSentence, OnelinerAnchorName));

		}
	}

	/// <summary>
	/// Subscriptions are paired with OnDisable, so the parrot only reacts while it is enabled.
	/// </summary>
	void OnEnable()
	{
		Messenger.AddListener<DialogMessageArgs>(
			Messages.DialogEnded, OnDialogEnded);
		Messenger.AddListener<QuestMessageArgs>(
			Messages.QuestAssigned, OnQuestUpdated);
		Messenger.AddListener<QuestMessageArgs>(
			Messages.QuestUpdated, OnQuestUpdated);
		Messenger.AddListener<QuestMessageArgs>(
			Messages.QuestCompleted, OnQuestUpdated);
	}

	void OnDisable()
	{
		Messenger.RemoveListener<DialogMessageArgs>(
			Messages.DialogEnded, OnDialogEnded);
		Messenger.RemoveListener<QuestMessageArgs>(
			Messages.QuestAssigned, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(
			Messages.QuestUpdated, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(
			Messages.QuestCompleted, OnQuestUpdated);
	}

	// If another quest is updated then my prerequisites may have been
	// newly fulfilled, so I need to recompute the state.
	void OnQuestUpdated(QuestMessageArgs args)
	{
		UpdateState();
	}

}
