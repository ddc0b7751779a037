/*
 * Sets Aras's first Act 1 state in the Kosmon office at the pilot spawn. While YourInvention is
 * assigned, clicking Aras starts the PIN code dialog; otherwise no behaviour is set. Readiness for
 * the gate loader comes from the TV PIN code behaviour's LandedOnPlanetapie flag. The end of the
 * rocket landing cutscene reinitialises the actor.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.Assertions;


public class SBP_Aras_StartAct1_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return QuestMan.IsAssigned(QuestId.PA1_YourInvention); }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBP_Aras_AtGatePlanetapie_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return SBP_TvPinCode_StartAct1.LandedOnPlanetapie; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "ArasNavigatiaPilotSpawn";
        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.PA1_ArasAsksForPINCode;
            // The highlight is true until the PIN code dialog has finished once, and false after
            // that.
            parameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_ArasAsksForPINCode);
            parameters.DisableHighlightOnDialog = true;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    void Awake()
    {
        Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
    }

    void OnCutsceneEnded(string cutscene)
    {
        // Other cutscenes are ignored.
        if (cutscene == GlobalNames.PA1RocketLandingCutscene)
            Actor.ForceInitialize();
    }
}
