/*
 * Makes Madame Q wander between three nav points in the Q office. At each point she aligns to it.
 * At a point with a mapped animation, she plays it and waits until the animator moves from that
 * clip to the idle clip. At the lookout point, she stares for 8 seconds instead. She then walks to
 * a random different point, and OnStoppedMoving starts the cycle again. DoInit also starts the
 * telescope room's sequence. A click plays busy oneliners while Monocle is stuck; otherwise it
 * starts her dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lornevel.Story;
using System;
using Lornevel;

public class SBD_MadameQ_DragonsAndClothes : StoryBehaviour
{
	private enum MyStates { StartAction, PerformingAction, StartWalking, Walking, StaringThroughWindow }
	
	/// <summary>
	/// currentNavIndex starts at 0, the spawn point. Only the first two names have animations in
	/// the mapping, so reaching "TelescopeLookout" leads to staring instead.
	/// </summary>
	private readonly string[] navNames = {"MadameQDragonsClothesSpawn", "TelescopeInspect", "TelescopeLookout"};
	private readonly Dictionary<string, string> animationNameMapping = new Dictionary<string, string>()
	{ { "MadameQDragonsClothesSpawn", "MadameQ_LookingThroughTelescope" },
		{ "TelescopeInspect", "MadameQ_InspectingTelescope" } };
	private string idleAnimName = "MadameQ_AlternateIdle";
	
	private List<Transform> navPoints = new List<Transform> ();
	private int currentNavIndex;
	private float stareThroughWindowTime = 8f;
	private float stopStaringTime;

	private int nbTimesBothered = 0;
	
	private MyStates myState;
	private string dialogName;

	private OnelinerCollection dragonsAndClothesOneliners = new OnelinerCollection(SB_MadameQ_Idle.BusyOneliners);

	private Actor monocle;
	private bool IsMonocleStuck
	{
		get
		{
			if(monocle == null) monocle = GameController.Story.ActorMan.FindActorByName("Monocle");
			// A missing Monocle actor counts as not stuck, and the lookup is retried on the next
			// access.
			return monocle != null && monocle.State.CurrentBehaviourState == GlobalNames.MonocleStuckState;
		}
	}

	protected override bool PreLoadOneliners { get { return true; } }
	
	protected override void DoInit()
	{
		// Every name must exist in the scene; if GameObject.Find returns null, reading .transform
		// throws.
		foreach (string targetName in navNames)
			navPoints.Add(GameObject.Find(targetName).transform);
		
		if(!GameController.Story.DialogMan.IsDialogFinished(DialogNames.AboutDragonsAndClothes))
			Actor.Highlighted = true;

		QTelescoperoomBehaviour telescopeBehaviour = (QTelescoperoomBehaviour)FindObjectOfType(typeof(QTelescoperoomBehaviour));
		// Disabling a MonoBehaviour does not stop coroutines already running on it, so the
		// telescope sequence continues while the component's own updates stop.
		telescopeBehaviour.StartCoroutine(telescopeBehaviour.StartSequence());
		telescopeBehaviour.enabled = false;

		dialogName = Actor.CurrentDialog;
		myState = MyStates.StartAction;
		StartCoroutine(RunMyBehaviour());
	}

	private IEnumerator RunMyBehaviour()
	{
		while(true)
		{
			while (Suspended) yield return null;

			switch(myState)
			{
			case MyStates.StartAction:
				controller.AlignWithTransform(navPoints[currentNavIndex]);
				
				if(animationNameMapping.ContainsKey(navNames[currentNavIndex]))
				{
					animator.SetTrigger(animationNameMapping[navNames[currentNavIndex]]);
					myState = MyStates.PerformingAction;
				}
				else
				{
					myState = MyStates.StaringThroughWindow;
					stopStaringTime = Time.time + stareThroughWindowTime;
				}
				break;
			case MyStates.PerformingAction:
				// The check happens only during a layer-0 transition. It moves on when the current
				// clip is the mapped action and the next clip is the idle clip.
				if(animator.IsInTransition(0))
				{
					AnimatorClipInfo[] curState = animator.GetCurrentAnimatorClipInfo(0);
					AnimatorClipInfo[] nextState = animator.GetNextAnimatorClipInfo(0);
					
					if(curState.Any(a => a.clip.name == animationNameMapping[navNames[currentNavIndex]])
					&& nextState.Any(a => a.clip.name == idleAnimName))
					{
						myState = MyStates.StartWalking;
					}
				}
				break;
			case MyStates.StaringThroughWindow:
				if(Time.time >= stopStaringTime)
				{
					myState = MyStates.StartWalking;
				}
				break;
			case MyStates.StartWalking:
				WalkToNextDestination();
				myState = MyStates.Walking;
				break;
			case MyStates.Walking:
				// Walking lasts until OnStoppedMoving sets StartAction.
				break;
			}
			yield return null;
		}
	}

	protected override void OnClickInRange()
	{
		if(IsMonocleStuck)
		{
			StopOneliners();
			StartCoroutine(SpeakOneliner(dragonsAndClothesOneliners.NextSentence, 1f));
			nbTimesBothered++;
			
			// As in the other Madame Q behaviours, only the tenth click fires the "NPC" action.
			if(nbTimesBothered == 10) Actions.PressedButtonAction("NPC");
		}
		else
		{
			Messenger.AddListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
			GameController.Story.StartDialog(dialogName);
		}
	}
	
	void OnDialogEnded(Lornevel.Story.DialogMessageArgs args)
	{
		if(args.dialog != dialogName) return;

		Messenger.RemoveListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
		Actor.Highlighted = false;
	}

	private void WalkToNextDestination()
	{
		// Random.Range with integers excludes its upper bound, giving 0 to 2. Rerolling until the
		// value differs picks one of the other two points. For example, from index 0 the result is
		// 1 or 2.
		int candidateIndex = UnityEngine.Random.Range(0, navPoints.Count);
		while(currentNavIndex == candidateIndex)
		{
			candidateIndex = UnityEngine.Random.Range(0, navPoints.Count);
		}
		currentNavIndex = candidateIndex;
		
		controller.WalkTo(navPoints[currentNavIndex].position);
	}

	private void OnStoppedMoving()
	{
		myState = MyStates.StartAction;
	}
}
