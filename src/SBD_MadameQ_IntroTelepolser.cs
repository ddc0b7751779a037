/*
 * Makes Madame Q work around her office. A coroutine state machine walks her to a randomly chosen
 * one of five named nav points, turns her to face that point and triggers its work animation. When
 * the animator blends from that clip into the alternate idle, she walks on. The Walking state
 * waits in the loop until OnStoppedMoving switches to StartWorking, which also starts the
 * robot-parts particles or the drawing-board animation at their two points. A click starts her
 * dialog, whose end completes the IntroTelepolser condition. The loader becomes ready once the
 * whole explore quest is complete.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Lornevel;
using Lornevel.Story;

using UnityEngine;
using Random = UnityEngine.Random;

public class SBD_MadameQ_IntroTelepolser : StoryBehaviour
{
    private string dialogName;

    /// <summary>
    /// Order matters: navPoints is built in this order and ItemsNavIndex values index into it.
    /// </summary>
    private static readonly string[] workNavNames = new string[] { "Inspect", "Search", "Fix", "LookAtLab", "Draw" };

    // Links each nav point to the animation played there.
    private static readonly Dictionary<string, string> animationNameMapping = new Dictionary<string, string>
    {
        { "Inspect", "MadameQ_Inspecting" },
        { "Search", "MadameQ_SearchingThroughRobotParts" },
        { "Fix", "MadameQFixing" },
        { "LookAtLab", "MadameQ_InspectingTelescope" },
        { "Draw", "MadameQDrawing" },
    };


    /// <summary>
    /// Indices into workNavNames: 1 is "Search" and 4 is "Draw".
    /// </summary>
    private enum ItemsNavIndex
    {
        RobotParts = 1,
        DrawingBoard = 4,
    }

    private MyStates myState;

    private enum MyStates
    {
        StartWorking,
        Walking,
        StartWalking,
        Working,
    }

    /// <summary>
    /// Starts at 0 ("Inspect"), matching the loader's spawn point, so the first walk goes to one of
    /// the other four points.
    /// </summary>
    private int currentNavIndex;

    private List<Transform> navPoints = new List<Transform>();

    private GameObject drawingBoard;
    private QAssemblyroomBehaviour dogmachine;
    private ParticleSystem robotParts;
    private string idleAnimName = "MadameQ_AlternateIdle";

    protected override void DoInit()
    {
        dialogName = Actor.CurrentDialog;

        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.IntroTelepolserRoomsAndSp0rn0s))
        {
            Actor.Highlighted = true;
        }

        foreach (string navname in workNavNames)
        {
            // Each name must exist in the scene; a missing one makes .transform throw during init.
            navPoints.Add(GameObject.Find(navname).transform);
        }

        dogmachine = FindObjectOfType(typeof(QAssemblyroomBehaviour)) as QAssemblyroomBehaviour;
        drawingBoard = GameObject.Find("QDrawEal");
        robotParts = GameObject.Find("Q_RobotParts").GetComponent<ParticleSystem>();

        // The first loop pass picks a destination right away instead of working at the spawn
        // point.
        myState = MyStates.StartWalking;

        StartCoroutine(RunMyBehaviour());
    }

    private IEnumerator RunMyBehaviour()
    {
        while (true)
        {
            // While Suspended is true, the state machine holds its state and resumes where it
            // stopped.
            while (Suspended)
            {
                yield return null;
            }

            switch (myState)
            {
                case MyStates.StartWorking:
                    controller.AlignWithTransform(navPoints[currentNavIndex]);
                    animator.SetTrigger(animationNameMapping[workNavNames[currentNavIndex]]);
                    myState = MyStates.Working;
                    break;

                // Work ends only on a layer-0 transition from this point's clip into the idle
                // clip; any other transition keeps her in Working.
                case MyStates.Working:
                    if (animator.IsInTransition(0))
                    {
                        AnimatorClipInfo[] current = animator.GetCurrentAnimatorClipInfo(0);
                        AnimatorClipInfo[] next = animator.GetNextAnimatorClipInfo(0);
                        if (current.Any(a => a.clip.name == animationNameMapping[workNavNames[currentNavIndex]]) &&
                            next.Any(a => a.clip.name == idleAnimName))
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
                    // Nothing happens here; the loop stays in Walking until OnStoppedMoving sets
                    // StartWorking.
                    break;
            }

            // One state step per frame.
            yield return null;
        }
    }

    protected override void OnClickInRange()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

        GameController.Story.StartDialog(dialogName);
    }

    /// <summary>
    /// Handler for dialog being ended.
    /// </summary>
    private void OnDialogEnded(DialogMessageArgs args)
    {
        // Other dialogs ending are ignored and the listener stays registered.
        if (args.dialog != dialogName)
        {
            return;
        }

        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

        Actor.Highlighted = false;

        GameController.Story.QuestMan.CompleteCondition(
            QuestId.DA1_ExploreLornevel,
            QuestConditions.DA1_ExploreLornevel.IntroTelepolser,
            args.ssr);

        // The icon change goes into the dialog's save request; the loader's readiness depends on
        // the whole explore quest, not just this condition.
        Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
        args.ssr.Add(Actor.State);
    }

    private void OnStoppedMoving()
    {
        // Example: arriving at index 1 ("Search") plays the robot-parts particles, including their
        // child systems, and index 4 ("Draw") plays the drawing board animation.
        if (currentNavIndex == (int)ItemsNavIndex.RobotParts)
        {
            robotParts.Play(true);
        }

        if (currentNavIndex == (int)ItemsNavIndex.DrawingBoard)
        {
            drawingBoard.GetComponent<Animation>().Play();
        }

        myState = MyStates.StartWorking;
    }

    private void WalkToNextDestination()
    {
        // Random.Range with ints excludes the upper bound, giving 0 to 4. The retry loop rerolls
        // until the index differs from the current one, which needs at least two nav points to
        // finish.
        int nextNavIndex = Random.Range(0, navPoints.Count);
        while (currentNavIndex == nextNavIndex)
        {
            nextNavIndex = Random.Range(0, navPoints.Count);
        }

        currentNavIndex = nextNavIndex;
        controller.WalkTo(navPoints[currentNavIndex].position);
    }

    private void EnableDogMachine(bool enable)
    {
        if (dogmachine == null)
        {
            return;
        }

        dogmachine.enabled = enable;
    }
}

public class SBD_MadameQ_IntroTelepolser_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(QuestId.DA1_ExploreLornevel);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QOfficeSceneName;
        Actor.State.SpawnPoint = "Inspect";
        Actor.State.CurrentBehaviour = typeof(SBD_MadameQ_IntroTelepolser).Name;

        StateSaveRequest.SaveState(Actor.State);
    }

    public override void SetNextStoryState()
    {
        // Sets the dialog and loader for the next behaviour, with a quest-giver icon.
        Actor.State.CurrentDialog = DialogNames.DA1M1_VoederVerrekijkerMissie;
        Actor.State.CurrentBehaviourState = string.Empty;

        Actor.State.Loader = typeof(SBD_MadameQ_DierieMission_Loader).Name;
        Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;

        StateSaveRequest.SaveState(Actor.State);
    }
}
