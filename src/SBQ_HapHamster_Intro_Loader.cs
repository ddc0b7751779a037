/*
 * Loader for Hap Hamster in the refectorium before the pie quest. He is active only once quest
 * QA1_GetKettleSibold is assigned. Until then he stands at his talk spawn with no behaviour.
 */
using Lornevel.Story;

public class SBQ_HapHamster_Intro_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsAssigned(QuestId.QA1_GetKettleSibold);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // Readiness is the same assignment that his dialog makes through ActionsOnDialog.
            return GameController.Story.QuestMan.IsAssigned(QuestId.QA1_MakePieHap);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
        Actor.State.SpawnPoint = "HapHamsterTalkSpawn";

        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters options = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        // Highlighted until the pie dialog has finished. Clicking plays it, assigns QA1_MakePieHap
        // and then applies the ForceLoader evaluation.
        options.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA1_HapHamsterGeeftMissieTaart);
        options.DisableHighlightOnDialog = true;
        options.OnClickDialog = DialogNames.QA1_HapHamsterGeeftMissieTaart;
        options.ActionsOnDialog.AddQuestToAssign(QuestId.QA1_MakePieHap);
        options.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }

    public override void SetNextStoryState()
    {
        // Next is the wants-pie loader, saved right away.
        Actor.State.Loader = typeof(SBQ_HapHamster_WantsPie_Loader).ToString();
        StateSaveRequest.SaveState(Actor.State);
    }
}
