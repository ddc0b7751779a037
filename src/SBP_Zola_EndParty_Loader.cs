/*
 * Final Zola loader, which places the actor in the Cyrimex school. Before act 6 it uses the
 * end-party spawn and one-liner group 0; from act 6 on it uses the dancing spawn and group 1. It
 * never reports ready. While the component exists, it listens for cutscene ends and forces the
 * actor to re-initialize.
 */
using Lornevel.Story;
using Messenger = Lornevel.Messenger;

public class SBP_Zola_EndParty_Loader : StoryBehaviourLoader
{
    private void Awake()
    {
        Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
    }

    private void OnCutsceneEnded(string args)
    {
        // The cutscene name is ignored, so the end of any cutscene triggers this.
        Actor.ForceEvaluate(ActorEvaluationMethod.ForceInitialize);
    }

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
            return GameController.Story.CurrentAct < 6;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
        Actor.State.SpawnPoint = WaitingForCertificate
            ? "ZolaEndPartySpawn"
            : "ZolaDancingSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
        Actor.State.OnelinerGroup = WaitingForCertificate
            ? 0
            : 1;
    }
}
