using UnityEngine;
using Lornevel;
using Lornevel.Story;

/// <summary>
/// Before act 6, places Kosmon at the party spawn with a highlighted final speech that gives the
/// certificate and runs the end-party behaviour. From act 6 on, he dances with no behaviour and an
/// inactive quest icon. Each ended cutscene forces a full re-evaluation so the act check is read
/// again.
/// </summary>
public class SBP_Kosmon_EndParty_Loader : StoryBehaviourLoader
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
        if (WaitingForCertificate)
        {
            Actor.State.SpawnPoint = "KosmonEndPartySpawn";
            var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.HighlightOnStart = true;
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            parameters.OnClickDialog = DialogNames.PA5_KosmonFinalSpeech;
            parameters.ActionsOnDialog.AddItemToGive(ActorId.CertificatePlanetapie);
            Actor.State.CurrentBehaviour = "SBP_Kosmon_EndParty";
            Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestTarget;
        }
        else
        {
            Actor.State.SpawnPoint = "KosmonDancingSpawn";
            Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
    /// <summary>
    /// The listener is added in Awake and removed in OnDestroy, so it lasts only as long as this
    /// component.
    /// </summary>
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
        // Reacts to any cutscene, not only the game-over one, because the argument is ignored.
        Actor.ForceEvaluate(ActorEvaluationMethod.ForceInitialize);
    }
}
