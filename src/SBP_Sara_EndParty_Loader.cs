/*
 * Places the actor in the Cyrimex school and never hands off, choosing both spawn and oneliner
 * group by act. Before act 6 it uses the end-party spawn and group 0, and from act 6 the dancing
 * spawn and group 1. The end of any cutscene forces a re-initialisation, and Awake and OnDestroy
 * keep that subscription paired.
 */
using Lornevel;
using Lornevel.Story;
using System;
using UnityEngine;

public class SBP_Sara_EndParty_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return false; } }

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
        Actor.State.SpawnPoint = WaitingForCertificate ? "SaraEndPartySpawn" : "SaraDancingSpawn";
        Actor.State.CurrentBehaviour = String.Empty;

        Actor.State.OnelinerGroup = GameController.Story.CurrentAct < 6 ? 0 : 1;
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
