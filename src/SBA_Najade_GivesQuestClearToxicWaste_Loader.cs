/*
 * Najade stands at the chemistry lab spawn. Until the clear-toxic-waste quest is assigned, she
 * offers a highlighted click dialog that assigns it and forces the loader to re-evaluate when the
 * dialog ends. After that, her behaviour is cleared.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Najade_GivesQuestClearToxicWaste_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !QuestMan.IsAssigned(QuestId.AA5_ClearToxicWaste); }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBA_Najade_TellsAboutSong_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Readiness depends on Hydira's new-song quest being assigned, not on the quest given
        // here. Between those two events she idles with no behaviour.
        get { return QuestMan.IsAssigned(QuestId.AA5_NewSongForHydira); }
    }

    public override void SetActiveStoryState()
    {

        Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
        Actor.State.SpawnPoint = "NajadeChemlabIdleSpawn";

        if (ActiveInStory)
        {
            var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

            behaviourParams.OnClickDialog = DialogNames.AA5_NajadeGivesQuestClearToxicWaste;
            behaviourParams.HighlightOnStart = true;
            behaviourParams.ActionsOnDialog.AddQuestToAssign(QuestId.AA5_ClearToxicWaste);
            behaviourParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }

    }
}
