/*
 * Hides Zola until the crashed ship cockpit is clicked, then shows her, saves her run-away flag
 * and walks her to her pipistrello's position. Nearing the end of the path broadcasts the arrival
 * message and reinitializes the actor, whose loader reads the saved flag.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;
using Pathfinding;

public class SBP_Zola_StartAct1 : StoryBehaviour
{
    public static readonly string RunAwayParameter = "hasrunaway";
    public static readonly string ArrivedAtPipistrello = "Zola arrived at her pipistrello.";

    protected override void DoInit ()
    {
        Messenger.AddListener (SBP_CrashedShipCockpit_StartAct1.CockpitClicked, OnCockpitClicked);
        gameObject.SetActive (false);
    }

    void OnDestroy ()
    {
        Messenger.RemoveListener (SBP_CrashedShipCockpit_StartAct1.CockpitClicked, OnCockpitClicked);
    }

    void OnCockpitClicked ()
    {
        Messenger.RemoveListener (SBP_CrashedShipCockpit_StartAct1.CockpitClicked, OnCockpitClicked);
        if (!Actor.State.GetBool (RunAwayParameter))
        {
            gameObject.SetActive (true);
            Actor.State.SetBool (RunAwayParameter, true);
            StateSaveRequest.SaveState (Actor.State);
            
            StartRunning ();
        }
    }

    void StartRunning ()
    {
        Actor zolasPipistrello = GameController.Story.ActorMan.FindActorByObjectId (ActorId.PipistrelloZola);
        Vector3 targetPosition = zolasPipistrello.ActorInstance.transform.position;

        controller.WalkTo (targetPosition);
    }

    void OnAlmostEndOfPath ()
    {
        Messenger.Broadcast (ArrivedAtPipistrello);
        Actor.ForceInitialize ();
    }
}
