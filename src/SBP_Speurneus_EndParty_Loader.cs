/*
 * Final Speurneus state, reached after the invitation dialog: it places the actor in the Cyrimex
 * school and picks both the spawn point and the oneliner group from the current act. Because the
 * act is read only when the state is applied, a cutscene-ended listener forces re-initialisation,
 * so the dancing placement can take effect once act 6 begins.
 */
using Lornevel;
using Lornevel.Story;
using System;
using UnityEngine;

/// <summary>
/// Terminal party state. Spawn point and oneliners switch once the act reaches 6.
/// </summary>
public class SBP_Speurneus_EndParty_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return false; } }

    /// <summary>
    /// True for any act below 6, including act 5, and false from act 6 on.
    /// </summary>
    protected bool WaitingForCertificate
    {
        get
        {
            return GameController.Story.CurrentAct < 6;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
        Actor.State.SpawnPoint = WaitingForCertificate ? "SpeurneusEndPartySpawn" : "SpeurneusDancingSpawn";

        Actor.State.CurrentBehaviour = String.Empty;
        // Group 0 while waiting for the certificate, group 1 afterwards.
        Actor.State.OnelinerGroup = WaitingForCertificate ? 0 : 1;
    }

    private void Awake()
    {
        Messenger.AddListener<String>(Messages.CutsceneEnded, OnCutsceneEnded);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<String>(Messages.CutsceneEnded, OnCutsceneEnded);
    }

    private void OnCutsceneEnded(String args)
    {
        Actor.ForceEvaluate(ActorEvaluationMethod.ForceInitialize);
    }
}
