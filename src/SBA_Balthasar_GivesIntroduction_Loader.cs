/*
 * Puts Balthasar in his tired cave pose wearing the amulet, with the introduction dialog always on
 * click. While AA2_CommunicationBalthasar is unassigned, he is highlighted and the dialog assigns
 * that quest. The loader hands over to the Babel shell loader once the quest is completed.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Balthasar_GivesIntroduction_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader { get { return "SBA_Balthasar_UseBabelShell_Loader"; } }

    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsAssigned(QuestId.AA2_CommunicationBalthasar);
        }
    }
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return (QuestMan.IsCompleted(QuestId.AA2_CommunicationBalthasar));
        }
    }
    public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "BalthasarCaveTiredSpawn";
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;

        // Unlike the sibling loaders, the parameters are applied in both states, so the click
        // dialog stays available after the quest is assigned; only the highlight and the
        // assignment are conditional.
        DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        parameters.OnClickDialog = DialogNames.AA2_BalthasarBabylonianIntroduction;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        if (ActiveInStory)
        {
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;
            parameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA2_CommunicationBalthasar);
        }
        Actor.State.CurrentBehaviour = typeof(SBA_Balthasar_WearingAmuletDefaultStoryBehaviour).Name; 
    }
}
