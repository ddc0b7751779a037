/*
 * Places Monocle at the school. Before act 6 he uses the party spawn and oneliner group 0; from
 * act 6 on he uses the dancing spawn and group 1. Any ended cutscene forces a full re-evaluation
 * so the act check is read again.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Monocle_EndParty_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    protected bool WaitingForCertificate
    {
        get
        {
            // Example: CurrentAct 5 gives true; CurrentAct 6 gives false.
            return GameController.Story.CurrentAct < 6;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
        Actor.State.SpawnPoint = WaitingForCertificate ? "MonocleEndPartySpawn" : "MonocleDancingSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.OnelinerGroup = WaitingForCertificate ? 0 : 1;
    }

    void Awake()
    {
        Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
    }

    void OnCutsceneEnded(string args)
    {
        Actor.ForceEvaluate(ActorEvaluationMethod.ForceInitialize);
    }
    
}
