/*
 * Sets Bettina's opening Act 1 state at BettinaSpawn, with the programming dialog on click and a
 * highlight until that dialog finishes. Moving on needs both FindDreamSleepers assigned and the
 * programming dialog finished. Either can come first: the dialog's ForceLoader evaluation covers
 * one order, and the quest listener's loader check covers the other.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.Assertions;

public class SBP_Bettina_StartAct1_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Bettina_DreamSleeperCandidate_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.PA1_FindDreamSleepers) &&
            GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_BettinaTalksProgramming); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "BettinaSpawn";
        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.PA1_BettinaTalksProgramming;
        parameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_BettinaTalksProgramming);
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        parameters.DisableHighlightOnDialog = true;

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
        // SetActiveStoryState here does not depend on the quest, so a loader check is enough
        // instead of a reinitialise.
        if (args.quest.Id == 394)
            Actor.ForceLoaderCheck();
    }
}
