/*
 * Places Sikki at the sculpting spawn with a click dialog. Until both the purify-ice-river and
 * rescue-baby-dragon quests are assigned, that dialog is highlighted, assigns both quests and
 * forces a loader evaluation. Sikki reports ready for the river-pure loader once the purify quest
 * completes.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Sikki_StartAct5_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Sikki_RiverPure_Loader"; }
    }

    protected override bool ActiveInStory
    {
        // This is true if either quest is still unassigned. For example, with purify assigned but
        // dragon not, it gives true and the dialog still carries both assignments.
        get { return !QuestMan.IsAssigned(QuestId.AA5_PurifyIceRiver) || !QuestMan.IsAssigned(QuestId.AA5_RescueBabyDragon); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.AA5_PurifyIceRiver); }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "SikkiIceSculptureCaveSculptingSpawn";
        // The click dialog is set in both states. After both quests are assigned, Sikki stays
        // clickable but with no highlight and no quest actions.
        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.AA5_SikkiGivesQuestPurifyIceRiver;
        if (ActiveInStory)
        {
            parameters.HighlightOnStart = true;
            parameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA5_PurifyIceRiver);
            parameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA5_RescueBabyDragon);
            parameters.EvaluationMethodOnDialog = Lornevel.Story.ActorEvaluationMethod.ForceLoader;
        }
    }
}
