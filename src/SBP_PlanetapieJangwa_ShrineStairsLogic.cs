/*
 * Drives the shrine stairs in the Jangwa scene. On load the stairs are set instantly; they are up
 * only while the switch flag is set and the time-portal quest is not done. A stairs-activated
 * message raises them with animation. Completing that quest arms a trigger listener, and when the
 * player enters LowerStairsTrigger the stairs animate down once. The blocker object and the
 * pathfinding graph follow the stairs, so movement matches what is shown.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using Pathfinding;
using UnityEngine;

public class SBP_PlanetapieJangwa_ShrineStairsLogic : MonoBehaviour {
	private bool AreStairsActivated {
		get { return SBP_StairsShrineSwitch_StartAct2.StairsAreActivated && !GameController.Story.QuestMan.IsCompleted(QuestId.PA2_CloseTimePortal); }
	}

	private void Awake() {
		SetStairsVisual(AreStairsActivated, false);

		Messenger.AddListener(SBP_StairsShrineSwitch_StartAct2.StairsHaveBeenActivatedMessage, OnStairsBeenActivated);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);		
	}

	private void OnDestroy() {
		Messenger.RemoveListener(SBP_StairsShrineSwitch_StartAct2.StairsHaveBeenActivatedMessage, OnStairsBeenActivated);
		Messenger.RemoveListener<TriggerMessageArgs>(Messages.TriggerEntered, OnTriggerEntered);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestComplete);		
	}

	private void OnQuestComplete(QuestMessageArgs args) {
		// The trigger listener is added only after the portal quest completes.
		if(args.quest.Id == (int)QuestId.PA2_CloseTimePortal)
			Messenger.AddListener<TriggerMessageArgs>(Messages.TriggerEntered, OnTriggerEntered);
	}	

	private void OnStairsBeenActivated() {
		SetStairsVisual(AreStairsActivated, true);	
	}

	private void OnTriggerEntered(TriggerMessageArgs args) {
		if(args.triggerGameObject.name != "LowerStairsTrigger")
			return;

		// Removed first so the stairs are lowered only once.
		Messenger.RemoveListener<TriggerMessageArgs>(Messages.TriggerEntered, OnTriggerEntered);
		SetStairsVisual(false, true);
	}

	private void SetStairsVisual(bool stairsUp, bool animated) {
		GameObject stairs = GameObject.Find("Metsashrine").FindChild("Stairs");
		Animator stairsAnimator = stairs.GetComponent<Animator>();
		// Builds the animator trigger name, e.g. animated=false, stairsUp=true gives
		// StairsInstantUp; animated=true, stairsUp=false gives StairsDown.
		string trigger = string.Format("Stairs{0}{1}", animated ? string.Empty : "Instant", stairsUp ? "Up" : "Down");
		stairsAnimator.SetTrigger(trigger);

		GameObject stairsBlocker = stairs.FindChildRecursively("StairsBlocker").gameObject;
		// Instant changes update the blocker and the graph at once.
		if(!animated) {			
			stairsBlocker.SetActive(!stairsUp);
			stairs.GetComponent<GraphUpdateScene>().Apply();
		} else if(stairsUp) {
			// When raising with animation, the blocker stays for 10 seconds before the coroutine
			// clears it and updates the graph.
			float timeBeforeColliderCanBeDisabled = 10f;
			StartCoroutine(DoWaitAndDisableCollider(timeBeforeColliderCanBeDisabled, stairs, stairsBlocker));
		} else {
			// Lowering blocks the path immediately, without waiting for the animation.
			stairsBlocker.SetActive(true);
			stairs.GetComponent<GraphUpdateScene>().Apply();
		}
	}

	private IEnumerator DoWaitAndDisableCollider(float timeToWait, GameObject stairs, GameObject stairsBlocker) {
		yield return new WaitForSeconds(timeToWait);
		
		stairsBlocker.SetActive(false);
		stairs.GetComponent<GraphUpdateScene>().Apply();
	}
}
