/*
 * Controls the frogs that give the instrument-fetching quest. Once story state loads, a completed
 * quest deactivates the frogs and their listed objects. Otherwise it adds a highlight, adds an
 * item drop target if the quest is assigned, and shows each instrument already returned. Clicking
 * in range opens the frogs' dialog, and its end assigns the quest if needed and creates the drop
 * target. Dropped items complete conditions, and finishing the quest removes its marker, starts a
 * party sound and bouncing frogs, and removes the drop target.
 */
using System.Linq;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using Lornevel;
using Lornevel.Story;

[System.Serializable]
public class InstrumentConditionLink
{
	/// <summary>
	/// The condition field must equal the item's lowercased name, since that is the string
	/// OnItemPicked completes.
	/// </summary>
	public ActorId actorId;
	public string condition;
	public GameObject instrument;
}

public class Act3_FrogBehaviour : MonoBehaviour, IPointerClickHandler
{
	//const
	private static readonly float InteractionDistance = 6;
	private static readonly float bounceHeightMin = 0.5f;
	private static readonly float bounceHeightMax = 2f;
	private static readonly float bounceTimeMin = 0.8f;
	private static readonly float bounceTimeMax = 1.2f;

	//mono behaviour
	public InstrumentConditionLink[] returnedInstruments;
	public Transform targetAnchor;

	public AmbientSoundSpawner questCompletePartySound;
	public GameObject[] disableOnQuestComplete;
	public GameObject[] frogsToPartyOnQuestComplete;

	//Internal
	ActorHighlight highlight;
	BackpackItemTarget target;

	//Monobehaviours
	private void Start()
	{
		// Disabled until the quest completes, when QuestCompleteFeedback turns it on.
		questCompletePartySound.enabled = false;
		StartCoroutine(InitializeBehaviour());
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		OnClick();
		eventData.Use();
	}

	private void OnEnable()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	//Behaviour
	private IEnumerator InitializeBehaviour()
	{
		while (!GameController.Story.IsStoryStateLoaded)
			yield return null;

		// Added only once story state is loaded, and before the completion check. It is what
		// CheckHighlight toggles.
		highlight = gameObject.AddComponent<ActorHighlight>();
		var questMan = GameController.Story.QuestMan;

		if (questMan.IsCompleted(QuestId.DA3_FetchInstruments))
		{
			DisableFroggers();
			yield break;
		}

		if (questMan.IsAssigned(QuestId.DA3_FetchInstruments))
			CreateTarget();

		CheckInstrumentsCollected();
		CheckHighlight();
	}

	private void SetupInstrumentQuest(StateSaveRequest ssr)
	{
		var scene = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct3SceneName);

		// Switch quest navpoint for instruments quest
		scene.RemoveQuestNavIcon(QuestId.DA3_FetchInstruments, QuestNavInfo.QuestIconType.QuestGiver, "navpoint69");
		scene.RemoveQuestNavIcon(QuestId.DA3_FetchInstruments, QuestNavInfo.QuestIconType.QuestGiver, "navpoint75");
		scene.AddQuestNavIcon(QuestId.DA3_FetchInstruments, QuestNavInfo.QuestIconType.QuestTarget, "navpoint69");

		GameController.Story.QuestMan.AssignQuest(QuestId.DA3_FetchInstruments, ssr);
	}

	private void CheckHighlight()
	{
		// The highlight invites the player to talk only while the quest is not yet assigned.
		highlight.enabled = !GameController.Story.QuestMan.IsAssigned(QuestId.DA3_FetchInstruments);
	}

	private void CheckInstrumentsCollected()
	{
		var quest = GameController.Story.QuestMan.GetQuest(QuestId.DA3_FetchInstruments);

		foreach (var icl in returnedInstruments)
		{
			// Each instrument object is shown only if its matching quest condition is completed.
			icl.instrument.SetActive(quest.HasCompletedCondition(icl.condition));
		}
	}

	private void CreateTarget()
	{
		target = gameObject.AddComponent<BackpackItemTarget>();
		target.showIconDistance = InteractionDistance;
		// The target accepts the item ids cast from each link's actorId.
		target.Init(targetAnchor, returnedInstruments.Select(icl => (int)icl.actorId).ToArray());
	}

	private bool PlayerIsInRange => Vector3.Distance(transform.position, GameController.Instance.Player.transform.position) <= InteractionDistance;

	void OnClick()
	{
		if (!PlayerIsInRange) return;

		if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA3_FetchInstruments))
		{
			// The listener lives only until the frogs' dialog ends, when OnDialogEnded removes it.
			Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
			var params_ = GetComponent<DialogPortraitContainer>().AsDictionary;
			GameController.Story.DialogMan.StartDialog(DialogNames.DA3_Kikkers, params_);
		}		
	}

	void OnDialogEnded(DialogMessageArgs args)
	{
		if (args.dialog != DialogNames.DA3_Kikkers)
			return;

		// Assigns the quest only on the first dialog end, so later conversations do not repeat the
		// navpoint swap.
		if (!GameController.Story.QuestMan.IsAssigned(QuestId.DA3_FetchInstruments))
			SetupInstrumentQuest(args.ssr);

		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

		// Avoids adding a second drop target when the quest was already assigned at load.
		if (target == null)
			CreateTarget();
	}

	void OnQuestCompleted(QuestMessageArgs args)
	{
		if (args.quest.Id != (int)QuestId.DA3_FetchInstruments)
			return;

		var scene = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct3SceneName);
		scene.RemoveQuestNavIcon(QuestId.DA3_FetchInstruments, QuestNavInfo.QuestIconType.QuestTarget, "navpoint69");

		QuestCompleteFeedback();
		// Destroys only the drop target component, not the frog object.
		Destroy(target);
	}

	void QuestCompleteFeedback()
	{
		questCompletePartySound.enabled = true;

		foreach (var frog in frogsToPartyOnQuestComplete)
		{
			var bounce = frog.GetComponent<BounceObject>();
			// Each frog gets its own random bounce: 0.8–1.2 seconds and 0.5–2 units high, so they
			// do not move in sync.
			bounce.time = Random.Range(bounceTimeMin, bounceTimeMax);
			bounce.height = Random.Range(bounceHeightMin, bounceHeightMax);
			bounce.enabled = true;
		}

	}

	void OnQuestAssigned(QuestMessageArgs args)
	{
		if (args.quest.Id != (int)QuestId.DA3_FetchInstruments)
			return;

		CheckHighlight();
	}

	private void OnItemPicked(ItemPickedParams ipp)
	{
		GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
		var questMan = GameController.Story.QuestMan;

		// The condition key is the picked item's name in lowercase, for example "Drum" completes
		// "drum".
		questMan.CompleteCondition(QuestId.DA3_FetchInstruments, ipp.pickedItem.Name.ToLower(), ipp.ssr);
		// Instrument visibility is refreshed from a callback on the save request.
		ipp.ssr.AddCallback(result => { CheckInstrumentsCollected(); });
	}	

	private void DisableFroggers()
	{
		foreach (var go in disableOnQuestComplete)
		{
			go.SetActive(false);
		}

		// Deactivating this object also runs OnDisable, which removes both quest listeners.
		gameObject.SetActive(false);
	}
}
