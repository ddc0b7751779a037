/*
 * Places the actor in the Cyrimex school and never hands off. Before act 6 it uses the end-party
 * spawn, and from act 6 on it uses the dancing spawn. The end of any cutscene, whatever its name,
 * forces the actor to re-initialise.
 */
using Lornevel;
using Lornevel.Story;
using System;
using UnityEngine;

public class SBP_Oculientje_EndParty_Loader : StoryBehaviourLoader
{

    public override bool IsReadyForNextBehaviour { get { return false; } }

    protected bool WaitingForCertificate
    {
        get
        {
            // For example, act 5 gives true and the end-party spawn, while act 6 or later gives
            // false and the dancing spawn.
            return GameController.Story.CurrentAct < 6;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
        Actor.State.SpawnPoint = WaitingForCertificate ? "OculientjeEndPartySpawn" : "OculientjeDancingSpawn";
        Actor.State.CurrentBehaviour = String.Empty;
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
