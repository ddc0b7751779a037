/*
 * Drives a flamingo leader NPC. It waits until the story state and actors are loaded. Then it
 * either places the leader at its first spawn for the intro dialog, or sends it roaming through a
 * shuffled order of destinations. While roaming it loops march clips, and at each stop it plays a
 * push clip, tells its sidekicks to camp, waits, then walks on. Clicks on itself or a sidekick
 * reopen the dialog when the quest conditions hold. When either of two dialogs ends it goes back
 * to roaming, and ending the intro on its final node reconfigures actors, scenes, a shop and
 * quests through one save request.
 */
using Lornevel;
using Lornevel.Story;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(NPCController))]
[RequireComponent(typeof(DialogPortraitContainer))]
[RequireComponent(typeof(ActorHighlight))]
public class Act3_FlamingoLeaderBehaviour : MonoBehaviour, IPointerClickHandler
{
	private enum MyStates
	{
		Uninitialized = 0,
		IntroTalk,
		RoamingAround,
		InDialog
	}

	//const
	private static readonly int EndOfIntroDiagNode = 37;
	private static readonly float InteractionDistance = 3;
	private static readonly float PauseAtPointTime = 8;
	/// <summary>
	/// Has no initializer, so it holds the default 0 and each march clip is followed by no extra
	/// gap.
	/// </summary>
	private static readonly float MarchSoundDelay;

	//Mono Behaviour
	public Transform firstTimeSpawn;
	public Transform[] roamDestinations;
	public GameObject introDiagTrigger;

	public Act3_FlamingoSidekickBehaviour[] sidekicks;

	public AudioClip[] marchOrders;
	public AudioClip[] pushOrders;
	private int marchClipIndex;

	//Internal
	private MyStates myState = MyStates.Uninitialized;
	private Animator animator;
	private NPCController controller;
	private ActorHighlight highlight;
	private Dictionary<string, Texture2D> dialogParams;
	private AudioSource audioSource;

	private int roamingIndex;
	private int[] roamingOder;

	//MonoBehaviours
	private IEnumerator Start()
	{
		audioSource = gameObject.GetComponent<AudioSource>();
		animator = gameObject.GetComponent<Animator>();
		controller = gameObject.GetComponent<NPCController>();
		highlight = gameObject.GetComponent<ActorHighlight>();

		dialogParams = GetComponent<DialogPortraitContainer>().AsDictionary;
		// A random permutation of destination indices, for example [2,0,3,1] for four points;
		// roamingIndex walks through it from 0.
		roamingOder = Enumerable.Range(0, roamDestinations.Count()).OrderBy(i => Random.value).ToArray();

		// The dialog-ended listener is registered only after initialization finishes, so dialog
		// endings before then are not handled here.
		yield return StartCoroutine(InitializeBehaviour());

		Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		OnClick();
		eventData.Use();
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
	}

	//Init
	private IEnumerator InitializeBehaviour()
	{
		while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
			yield return null;

		// The intro runs only while that dialog has never been finished; otherwise a loaded game
		// resumes straight into roaming.
		var isIntro = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA3_OeiHijKomtUitFopjesland);
		introDiagTrigger.SetActive(isIntro);
		SetState(isIntro ? MyStates.IntroTalk : MyStates.RoamingAround);
	}

	//NPC State
	private Vector3 CurrentRoamDestination => roamDestinations[roamingOder[roamingIndex]].position;

	private bool PlayerIsInRange => Vector3.Distance(transform.position, GameController.Instance.Player.transform.position) <= InteractionDistance;

	private void SetState(MyStates state)
	{
		var arendDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA3_Arend);
		var oeiHijKomtDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA3_OeiHijKomtUitFopjesland);

		// The highlight is refreshed before the same-state early return, so every SetState call
		// updates it. It shows only after the Arend dialog is finished and while the eaglecanjoin
		// flag is unset.
		highlight.enabled = arendDialogState.IsFinished && !oeiHijKomtDialogState.GetBool("eaglecanjoin");

		// Re-entering the current state is a no-op, so a click during InDialog does not start the
		// dialog a second time.
		if (state == myState)
			return;

		myState = state;
		controller.Stop();

		switch (state)
		{
			//Initial behaivour
			case MyStates.IntroTalk:
				transform.position = firstTimeSpawn.position;
				animator.SetTrigger("Idle1");
				break;

			//When entering a dialogue
			case MyStates.InDialog:
				// Stops the march orders and any pause at a point so they do not run over the dialog.
				StopCoroutine("PauseAndMarch");
				audioSource.Stop();
				GameController.Story.DialogMan.StartDialog(DialogNames.DA3_OeiHijKomtUitFopjesland, dialogParams);
				break;

			//Free coruoutine behaviour (STATEMACHINE)
			case MyStates.RoamingAround:
				// Started by name so PauseAndMarch can stop it by the same name. Its loop also
				// ends by itself after the current clip once myState leaves RoamingAround.
				StartCoroutine("CycleMarchAudio");
				// If the leader already stands at the current destination, it advances first so it
				// does not walk to its own position.
				if(Vector3.Distance(transform.position, CurrentRoamDestination) <= NPCController.nextWaypointTreshold)
					SetNextRoamingDestination();
				controller.WalkTo(CurrentRoamDestination);
				break;
		}
	}

	//Intro dialog
	public void OnIntroTrigger(PhysicsTriggerEventData data)
	{
		// Destroying the trigger makes the intro fire only once.
		Destroy(introDiagTrigger);
		SetState(MyStates.InDialog);
	}

	void OnDialogEnded(DialogMessageArgs args)
	{
		if (args.dialog != DialogNames.DA3_OeiHijKomtUitFopjesland && args.dialog != DialogNames.DA3_Arend)
			return;

		// Any end of either dialog resumes roaming. Only an ending on node 37 also runs the
		// one-time quest setup.
		SetState(MyStates.RoamingAround);
		if(args.node == EndOfIntroDiagNode)
			HandleIntroDiagEnded(args.ssr);
	}	

	//Enable systems and quests needed to make the pies
	private static void HandleIntroDiagEnded(StateSaveRequest ssr)
	{
		var actorManager = GameController.Story.ActorMan;
		var SceneStateManager = GameController.Story.SceneStateMan;

		// Switch quest navpoint for Gingers quest
		var  dierieScene =  SceneStateManager.GetSceneState(GlobalNames.DierieAct3SceneName);

		// Moves the pie quest's marker from a giver icon at one navpoint to a target icon at
		// another.
		dierieScene.RemoveQuestNavIcon(QuestId.DA3_BakePartyPies, QuestNavInfo.QuestIconType.QuestGiver, "navpoint9");
		dierieScene.AddQuestNavIcon(QuestId.DA3_BakePartyPies, QuestNavInfo.QuestIconType.QuestTarget, "navpoint75");

		// Switch behaviour of Hap
		var hap = actorManager.FindActorByName("HapHamster");
		var hapState = hap.State;
		// Each actor's loader name is replaced and the changed state is added to the same save
		// request, so all changes are saved together.
		hapState.Loader = "SBD_HapHamster_FlamingoIngredients_Loader";
		ssr.Add(hapState);

		// Switch behaviour of Madame Q
		var mq = actorManager.FindActorByName("MadameQ");
		var mqState = mq.State;
		mqState.Loader = "SBD_MadameQ_FlamingoGifts_Loader";
		ssr.Add(mqState);

		//Change the refectorium behaviour
		var refScene = SceneStateManager.GetSceneState(GlobalNames.RefectoriumSceneName);
		refScene.CurrentBehaviour = "SBD_Refectorium_MakingPieForFlamingos";
		ssr.Add(refScene);

		//Make armor avaialble
		var slime = actorManager.FindActorByObjectId(ActorId.DragonSlime);
		GameController.Story.ShopMan.GetShop(ShopId.Esmeralda).SetForSale(slime, ssr);

		//Assign quests
		GameController.Story.QuestMan.AssignQuest(QuestId.DA3_BakePartyPies, ssr);
		GameController.Story.QuestMan.AssignQuest(QuestId.DA3_FetchRecipes, ssr);
	}

	private void OnStoppedMoving()
	{
		StartCoroutine("PauseAndMarch");
	}

	private IEnumerator PauseAndMarch()
	{
		StopCoroutine("CycleMarchAudio");
		audioSource.Stop();

		// Picks a random push clip; the integer Random.Range excludes its upper bound, and the
		// array needs at least one clip.
		audioSource.clip = pushOrders[Random.Range(0, pushOrders.Length)];
		audioSource.Play();
		foreach (var sk in sidekicks)
			sk.LetsCampHere();
		// The leader stays at the point for PauseAtPointTime (8 seconds) before choosing the next
		// destination.
		yield return new WaitForSeconds(PauseAtPointTime);

		SetNextRoamingDestination();
		controller.WalkTo(CurrentRoamDestination);
		StartCoroutine("CycleMarchAudio");
	}

	private void OnPathSearchComplete()
	{
		foreach (var sidkick in sidekicks)
			sidkick.FollowTheLeader();
	}

	private void SetNextRoamingDestination()
	{
		roamingIndex++;
		// Example: with 3 destinations, index 2 becomes 3, which triggers a fresh shuffle and a
		// reset to 0. The same point can therefore come twice in a row across the boundary.
		if (roamingIndex >= roamingOder.Length)
		{
			roamingOder = Enumerable.Range(0, roamDestinations.Count()).OrderBy(i => Random.value).ToArray();
			roamingIndex = 0;
		}
	}

	public void OnSidekickClick(GameObject go)
	{
		OnClick();
	}

	void OnClick()
	{
		// Clicks only count within InteractionDistance (3 units) of the player.
		if (!PlayerIsInRange) return;

		var arendDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA3_Arend);
		var questMan = GameController.Story.QuestMan;

		var talk1DiagCondition = arendDialogState.IsFinished && !arendDialogState.GetBool("issatisfied");
		var assingedQuest = questMan.IsActive(QuestId.DA3_BakePartyPies) || 
			                 questMan.IsActive(QuestId.DA3_CollectGifts) || 
			                 questMan.IsActive(QuestId.DA3_FetchInstruments);
	
		// The dialog reopens if Arend was finished without issatisfied being set, or if any of the
		// three party quests is active.
		var repeatTalk = talk1DiagCondition || assingedQuest;

		if (repeatTalk)
			SetState(MyStates.InDialog);
	}

	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		// Sidekick colliders are expected on a child object, so the sidekick component is looked
		// up on the hit's parent.
		if (hit.transform.parent == null)
			return;

		var sidekick = hit.transform.parent.GetComponent<Act3_FlamingoSidekickBehaviour>();

		if (sidekick != null)
			sidekick.MoveAsside();
	}

	private IEnumerator CycleMarchAudio()
	{
		marchClipIndex = 0;

		while (myState == MyStates.RoamingAround)
		{
			audioSource.clip = marchOrders[marchClipIndex];
			var waitTime = audioSource.clip.length + MarchSoundDelay;

			audioSource.Play();
			yield return new WaitForSeconds(waitTime);

			marchClipIndex += 1;

			// Wrapping goes to index 1, not 0, so the first clip plays only at the start of each
			// roaming stretch. With 3 clips the sequence is 0,1,2,1,2,…
			if (marchClipIndex >= marchOrders.Length)
				marchClipIndex = 1;
		}
	}
}
