/*
 * Idle work loop for MadameQ: she walks to a random work nav point other than the last one, faces
 * it and triggers that point's work animation. She starts walking again once the animator moves
 * from that animation to the idle clip, and the coroutine pauses while Suspended is set.
 * OnStoppedMoving ends each walk and plays the robot-parts particles or the drawing-board
 * animation at the matching points. Nav points and props are found by name at init.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using Lornevel.Story;

public class SB_MadameQ_Idle : StoryBehaviour
{
	private enum MyStates
	{
		StartWorking,
		Walking,
		StartWalking,
		Working
	}

	/// <summary>
	/// These values are positions in workNavNames: 1 is Search and 4 is Draw.
	/// </summary>
	private enum ItemsNavIndex
	{
		RobotParts = 1,
		DrawingBoard = 4
	}

	private static readonly string[] workNavNames = new string[]{
		"Inspect",
		"Search",
		"Fix",
		"LookAtLab",
		"Draw"
	};

	private List<Transform> navPoints = new List<Transform>();

	private MyStates myState;

	private int currentNavIndex;

	/// <summary>
	/// The work animation has to transition into this clip for the Working state to end.
	/// </summary>
	private string idleAnimName = "MadameQ_AlternateIdle";

	/// <summary>
	/// Keys are the workNavNames entries. Each value serves both as the animator trigger and as the
	/// clip name compared during Working.
	/// </summary>
	private static readonly Dictionary<string, string> animationNameMapping = new Dictionary<string, string>
	{
		{ "Inspect", "MadameQ_Inspecting" },
		{ "Search", "MadameQ_SearchingThroughRobotParts" },
		{ "Fix", "MadameQFixing" },
		{ "LookAtLab", "MadameQ_InspectingTelescope" },
		{ "Draw", "MadameQDrawing" }
	};
		
	public static readonly string[] BusyOneliners = new string[]
	{
		"oneliner_MadameQ_DontWantToBeDisturbed",
		"oneliner_MadameQ_DontTellMeYouveFinishedHomework",
		"oneliner_MadameQ_DontTellMeYouveFinishedPracticing",
		"oneliner_MadameQ_NotNow",
		"oneliner_MadameQ_ImInventing",
		"oneliner_MadameQ_HavePatience"
	};

	private GameObject drawingBoard;

	private QAssemblyroomBehaviour dogmachine;

	private ParticleSystem robotParts;

	protected override bool PreLoadOneliners { get { return true; } }

	protected override void DoInit ()
	{
		foreach(string name in workNavNames)
		{
			navPoints.Add(GameObject.Find(name).transform);
		}

		// The "as" cast leaves this null when no QAssemblyroomBehaviour is found, and
		// EnableDogMachine checks for that.
		dogmachine = FindObjectOfType(typeof(QAssemblyroomBehaviour)) as QAssemblyroomBehaviour;
		drawingBoard = GameObject.Find("QDrawEal");
		robotParts = GameObject.Find("Q_RobotParts").GetComponent<ParticleSystem>();

		// Setting StartWalking explicitly sends her off at once, instead of the default
		// StartWorking at index 0.
		myState = MyStates.StartWalking;
		StartCoroutine(RunMyBehaviour());

		actorOneliners.enabled = true;
	}

	IEnumerator RunMyBehaviour()
	{
		while(true)
		{
			while(Suspended)
				yield return null;
			
			switch(myState)
			{
				case MyStates.StartWorking:
					controller.AlignWithTransform(navPoints[currentNavIndex]);
					animator.SetTrigger(animationNameMapping[workNavNames[currentNavIndex]]);
					myState = MyStates.Working;
					break;
				case MyStates.Working:
					
					// Checked only during a transition: the work clip must be current and the idle
					// clip next, so transitions to other clips keep her in Working.
					if(animator.IsInTransition(0))
					{
						// Get animator clip info after we start a transition
						AnimatorClipInfo[] curentInfo = animator.GetCurrentAnimatorClipInfo(0);
						AnimatorClipInfo[] nextInfo = animator.GetNextAnimatorClipInfo(0);

						// When the current clip should transition to the idle clip, start the walking behaviour
						if(curentInfo.Any(a => a.clip.name == animationNameMapping[workNavNames[currentNavIndex]]) &&
							nextInfo.Any(a => a.clip.name == idleAnimName))
						{
							myState = MyStates.StartWalking;
						}
					}
					break;
				case MyStates.StartWalking:
					WalkToNextDestination();
					myState = MyStates.Walking;
					break;
				case MyStates.Walking:
					break;
			}

			yield return null;
		}
	}

	void OnStoppedMoving()
	{
		// Because the enum values match workNavNames positions, arriving at Search plays the
		// particles and arriving at Draw plays the board.
		switch(currentNavIndex)
		{
			case (int)ItemsNavIndex.RobotParts:
				robotParts.Play();
				break;
			case (int)ItemsNavIndex.DrawingBoard:
				drawingBoard.GetComponent<Animation>().Play();
				break;
		}
		myState = MyStates.StartWorking;
	}

	private void WalkToNextDestination()
	{
		// This redraws until the index changes, so it needs at least two nav points to finish.
		int nextNavIndex = Random.Range(0, navPoints.Count);
		while(currentNavIndex == nextNavIndex)
			nextNavIndex = Random.Range(0, navPoints.Count);
		currentNavIndex = nextNavIndex;
		controller.WalkTo(navPoints[currentNavIndex].position);
		
	}

	private void EnableDogMachine(bool enable)
	{
		if(dogmachine == null)
			return;

		dogmachine.enabled = enable;
	}
}
