/*
 * Places the AlienRudy actor for the dream sleeper stage and hands over to the teleport-away
 * loader once FollowSongLines is assigned. While the dream sleeper dialog is unfinished, the actor
 * stands in the corridor, highlighted, with that dialog on click. Once the dialog has finished,
 * the actor waits at the dream machine spawn with no behaviour.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.Assertions;

public class SBP_AlienRudy_DreamSleeperCandidate_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBP_AlienRudy_TeleportAwayAct1_Loader"; }
    }

    protected override bool ActiveInStory
    {
        get
        {
            // True until the dream sleeper dialog has finished; SetActiveStoryState branches on
            // this value.
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_AlienRudyDreamSleeper);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.PA1_FollowSongLines); }
    }

    public override void SetActiveStoryState()
    {
        if (ActiveInStory)
        {
            Actor.State.CurrentScene = GlobalNames.CorridorSceneName;
            Actor.State.SpawnPoint = "AlienRudySpawn";
            DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.PA1_AlienRudyDreamSleeper;
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;
            // After the dialog the actor is reinitialised, and by then ActiveInStory reads false,
            // so the else branch applies.
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceInitialize;
        }
        else
        {
            Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
            Actor.State.SpawnPoint = "AlienRudyDreamMachineSpawn";
            Actor.State.CurrentBehaviour = string.Empty;
        }

    }

    void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void OnQuestAssigned(QuestMessageArgs args)
    {
        // Only the quest with id 395 triggers a reinitialise; other assigned quests are ignored.
        if (args.quest.Id == 395)
            Actor.ForceInitialize();
    }
}
