/*
 * Drives Sp0rn0s while the AboutKwetons dialog is pending. A coroutine state machine alternates
 * between inspecting the map with the spyglass at one of three points and stepping back to a
 * fourth point. RunMyBehaviour starts each action and sets its deadline, while OnStoppedMoving
 * turns each arrival into the next waiting state, so both share myState, timeToReposition and
 * newPositionIndex. A click in range starts the dialog. Its end completes the quest condition and,
 * unless the dialog ended at node 9, flags the loader to move on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Lornevel;
using Lornevel.Story;

public class SBD_Sp0rn0s_AboutKwetons : StoryBehaviour
{
    readonly string spyGlassName = "SpyGlass";

    private enum MyStates
    {
        StartLookingAtMap,
        LookAtMap,
        MovingBack,
        StandingBack,
        MovingToMap,
    }

    /// <summary>
    /// Defaults to StartLookingAtMap, the first enum member, so the loop begins by inspecting the
    /// map.
    /// </summary>
    private MyStates myState;

    /// <summary>
    /// Indices 0 to 2 are map spots and index 3 is the stand-back spot.
    /// </summary>
    private List<Transform> navigationPoints = new List<Transform>();

    private string dialogName;
    private GameObject spyGlass;
    private float timeToReposition;

    float minInspectMapTime = 10.0f;
    float maxInspectMapTime = 25.0f;
    float minStandBackTime = 2.0f;
    float maxStandBackTime = 5.0f;

    private int newPositionIndex;

    protected override void DoInit()
    {
        dialogName = Actor.CurrentDialog;
        Transform child = transform.FindChildRecursively(spyGlassName);
        if (child != null)
        {
            spyGlass = child.gameObject;
        }
        else
        {
            Debug.LogError(string.Format("Failed to find {0}, cannot initialize {1}", spyGlassName, ToString()));
            // Without the spyglass the coroutine never starts, so the actor stays idle.
            return;
        }

        // All four objects Sp0rn0sAboutKwetonsSpawn0 to 3 must exist in the scene; reading
        // .transform off a missing one throws.
        for (int i = 0; i < 4; i++)
        {
            navigationPoints.Add(GameObject.Find(string.Format ("Sp0rn0sAboutKwetonsSpawn{0}", i)).transform);
        }


        if  (! GameController.Story.DialogMan.IsDialogFinished(DialogNames.AboutKwetons))
        {
            Actor.Highlighted = true;
        }

        StartCoroutine("RunMyBehaviour");
    }

    IEnumerator RunMyBehaviour()
    {
        while (true)
        {
            while (Suspended)
            {
                yield return null;
            }

            switch (myState)
            {
                case MyStates.StartLookingAtMap:
                    spyGlass.SetActive(true);
                    animator.SetBool("InspectingMap", true);
                    // For example, at Time.time 50 he steps back at some moment between 60 and 75.
                    timeToReposition = Time.time + Random.Range(minInspectMapTime, maxInspectMapTime);
                    myState = MyStates.LookAtMap;
                    break;

                case MyStates.LookAtMap:
                    if (Time.time >= timeToReposition)
                    {
                        animator.SetBool("InspectingMap", false);

                        newPositionIndex = 3;

                        controller.WalkTo(navigationPoints[newPositionIndex].position);
                        myState = MyStates.MovingBack;
                    }
                    break;

                // Waits here until OnStoppedMoving switches to StandingBack.
                case MyStates.MovingBack:
                    break;

                case MyStates.StandingBack:
                    if (Time.time >= timeToReposition)
                    {
                        // Integer Random.Range excludes the upper bound, so this picks 0, 1 or 2
                        // and never the stand-back point.
                        newPositionIndex = Random.Range(0, 3);
                        controller.WalkTo(navigationPoints[newPositionIndex].position);
                        myState = MyStates.MovingToMap;
                    }
                    break;

                case MyStates.MovingToMap:
                    break;
            }

            yield return null;
        }
    }

    protected override void OnClickInRange()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        GameController.Story.StartDialog(dialogName);
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == dialogName)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

            Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;

            GameController.Story.QuestMan.CompleteCondition(QuestId.DA1_ExploreLornevel, QuestConditions.DA1_ExploreLornevel.AboutKwetons, args.ssr);

            // At node 9 the highlight stays and the state is not saved. The listener is already
            // removed, so another click subscribes again and restarts the dialog.
            if (args.node != 9)
            {
                Actor.Highlighted = false;
                Actor.State.CurrentBehaviourState = GlobalNames.NextBehaviour;
                args.ssr.Add(Actor.State, false);
            }
        }
    }

    void OnStoppedMoving()
    {
        // Aligns with the navigation point just reached; states other than the two moving ones are
        // left unchanged.
        controller.AlignWithTransform(navigationPoints[newPositionIndex]);
        switch (myState)
        {
            case MyStates.MovingBack:
                timeToReposition = Time.time + Random.Range(minStandBackTime, maxStandBackTime);
                myState = MyStates.StandingBack;
                break;

            case MyStates.MovingToMap:
                timeToReposition = Time.time + Random.Range(minInspectMapTime, maxInspectMapTime);
                myState = MyStates.StartLookingAtMap;
                break;
        }
    }
}
