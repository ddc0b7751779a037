/*
 * Runs a story actor with a secret dialog, an angry state and a sugar hand-in, reacting to pointer
 * clicks within range. Start builds the one-liners and portraits and starts a coroutine that waits
 * for the story state, resets the persisted flags and picks a state. UpdateState reruns after
 * every dialog end and quest message, choosing between the secret dialog, the angry dialog and
 * one-liners, and adding or removing the sugar use target. Listeners follow OnEnable and
 * OnDisable, so they are active from the start.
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
public class Act4_LamaBehaviour : MonoBehaviour, IPointerClickHandler
{
	private static readonly float InteractionDistance = 3f; 
	private static readonly float ShowIconDistance = 4f;

	/// <summary>
	/// Item id passed to the use target; it must match the sugar beans item in the backpack data.
	/// </summary>
	private static readonly int SugarBeansObjectId = 255;
	/// <summary>
	/// Node of another actor's dialog that makes this one angry; the two values below are end nodes
	/// of this actor's own dialog.
	/// </summary>
	private static readonly int ToldLamaSecretNode = 40;
	private static readonly int EndOfSecretDiagNodeOne = 46;
	private static readonly int EndOfSecretDiagNodeTwo = 47;
	
	private const string OnelinerAnchorName = "OneLinerAnchor";
	private const string LamaName = "LamaLeader";
	private const string LamaUseTargetName = "LamaUseTarget";

	private static readonly string LamaNavPoint = "navpoint39";

	private OnelinerCollection LamaOneliners;
	private DialogState lamaDialogState;
	private SceneState sceneState;
	
	private enum MyStates { Uninitialized, TellsSecret, IsAngry, Oneliners }
	private MyStates myState;

	private Dictionary<string, Texture2D> dialogParams;

	private ItemPickedParams useIconPickResult;
	
	private void Start()
	{
		LamaOneliners = new OnelinerCollection(
			Enumerable.Range(1, 2).Select(i => "oneliner_Lama1_0" + i).ToArray());
		
		dialogParams = GetComponent<DialogPortraitContainer>().AsDictionary;
		StartCoroutine(InitializeBehaviour());
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		OnClick();
		// Marks the click as used, so it is not handled further after the lama has reacted.
		eventData.Use();
	}

	private IEnumerator InitializeBehaviour()
	{
		while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
		{
			yield return null;	
		}
		
		lamaDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_Lama);

		// Both flags are cleared and saved on every load, so anger set in one session is gone
		// after a reload.
		if (lamaDialogState.GetBool("isAngry"))
		{
			lamaDialogState.SetBool("isAngry", false);
			new StateSaveRequest(lamaDialogState).Execute();
		}

		if (lamaDialogState.GetBool("isfinished"))
		{
			lamaDialogState.SetBool("isfinished", false);
			new StateSaveRequest(lamaDialogState).Execute();
		}

		sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();

		UpdateState();
	}

	private void UpdateState()
	{
		DialogManager dialogMan = GameController.Story.DialogMan;
		bool lamaSecretTold = dialogMan.IsDialogFinished(DialogNames.DA4_Lama);
		bool lamaIsAngry = dialogMan.GetDialogState(DialogNames.DA4_Lama).GetBool("isAngry");
		
		// Priority order: an unfinished main dialog wins, then the angry flag, then one-liners.
		// Because the flag is cleared at load, IsAngry is only reachable after the other dialog
		// sets it in the same session.
		if (!lamaSecretTold)
		{ 
			SetState(MyStates.TellsSecret); 
		}
		else if (lamaIsAngry)
		{ 
			SetState(MyStates.IsAngry);
		}
		else
		{
			SetState(MyStates.Oneliners);
		}
		
		SetUseIcon();
	}

	private void SetUseIcon()
	{
		DialogManager dialogMan = GameController.Story.DialogMan;
		QuestManager questMan = GameController.Story.QuestMan;
		
		bool birthQuestActive = questMan.IsActive(QuestId.DA4_BirthGift);
		bool sugarUsed = dialogMan.IsDialogFinished(DialogNames.DA4_LamaSuikerUseIcon);
		
		// The existing target is reused rather than recreated, and Init is called again each time
		// to reapply the anchor and item id.
		BackpackItemTarget backpackItemTarget = GetComponent<BackpackItemTarget>();
		if (birthQuestActive && !sugarUsed)
		{
			if (backpackItemTarget == null)
			{
				backpackItemTarget = gameObject.AddComponent<BackpackItemTarget>();
				backpackItemTarget.itemPickedTarget = gameObject;
				backpackItemTarget.showIconDistance = ShowIconDistance;
			}

			backpackItemTarget.Init(gameObject.FindChild(LamaUseTargetName).transform, SugarBeansObjectId);
		}
		else if (backpackItemTarget != null)
		{
			Destroy(backpackItemTarget);
		}
	}

	private void SetState(MyStates state)
	{
		// myState starts as Uninitialized, so the first call from UpdateState always applies and
		// sets the highlight.
		if (state == myState) return;

		myState = state;
		var overhead = GetComponent<ActorHighlight>();
		switch (state)
		{
			case MyStates.TellsSecret:
				overhead.enabled = true;
				break;
			case MyStates.IsAngry:
				overhead.enabled = false;
				break;
			case MyStates.Oneliners:
				overhead.enabled = false;
				break;
		}
	}

	private void OnItemPicked(ItemPickedParams pickResult)
	{
		// Picks aimed at any object not named LamaLeader are ignored, so the pick result is stored
		// only for this lama.
		if (pickResult.targetObject.name == LamaName)
		{
			useIconPickResult = pickResult;
			OnGaveSugaredAlmondsToLama();
		}
	}

	private void OnGaveSugaredAlmondsToLama()
	{
		GameController.Story.DialogMan.StartDialog(DialogNames.DA4_LamaSuikerUseIcon,dialogParams);
	}

	private void OnDialogEnded(DialogMessageArgs args)
	{
		if (args.dialog == DialogNames.DA4_Lama)
		{
			if (args.node == EndOfSecretDiagNodeOne || args.node == EndOfSecretDiagNodeTwo)
			{
				lamaDialogState.SetBool("toldSecret", true);
				args.ssr.Add(lamaDialogState);
			}
		}
		else if (args.dialog == DialogNames.DA4_MemoOlifant)
		{
			// Node 40 of the other actor's dialog sets this actor's angry flag, which UpdateState
			// then reads to choose IsAngry.
			if (args.node == ToldLamaSecretNode)
			{
				lamaDialogState.SetBool("isAngry", true);
				args.ssr.Add(lamaDialogState);
			}
		}
		else if(args.dialog == DialogNames.DA4_LamaSuikerUseIcon)
		{
			GameController.Story.QuestMan.CompleteCondition(QuestId.DA4_BirthGift, "lama", args.ssr);
			
			Actor checklist = GameController.Story.ActorMan.FindActorByName("SugarReceiversList");
			ActorState.EnsureItemOnChecklist(checklist, "lama", args.ssr);
			
			sceneState.RemoveQuestNavIcon(QuestId.DA4_BirthGift, QuestNavInfo.QuestIconType.QuestTarget, LamaNavPoint);
			args.ssr.Add(sceneState);

			GameController.Story.BackPack.Remove(useIconPickResult.pickedItem.Id, args.ssr);
		}

		UpdateState();
	}

	private void OnClick()
	{
		// Clicks from farther than 3 units do nothing; for example, a player 3.5 units away gets
		// no dialog and no balloon.
		if (Vector3.Distance(transform.position, GameController.Instance.Player.transform.position) > InteractionDistance)
		{
			return;
		}
		
		// Both states start the same dialog; only one-liners use a separate path.
		if (myState == MyStates.TellsSecret || myState == MyStates.IsAngry)
		{
			GameController.Story.DialogMan.StartDialog(DialogNames.DA4_Lama, dialogParams);
		}
		if (myState == MyStates.Oneliners)
		{
			// Existing balloons are removed first so repeated clicks do not stack them.
			UGUIBalloonController.RemoveBalloons(gameObject);
			UIController.Instance.ShowOnelinerBalloon(
				new BalloonParams(gameObject, LamaOneliners.NextSentence, OnelinerAnchorName));
		}
	}

	private void OnEnable()
	{
		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
	}

	private void OnQuestUpdated(QuestMessageArgs args)
	{
		UpdateState();
	}
}
