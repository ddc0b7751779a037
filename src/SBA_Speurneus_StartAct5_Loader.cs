/*
 * Places Speurneus at the abyss idle spawn with a quest-giving dialog. Until the find-Polpo quest
 * is assigned, the dialog is highlighted and assigns that quest. Assignment is also the readiness
 * test, so ActiveInStory and IsReadyForNextBehaviour are exact opposites. It then names the
 * wait-in-Etcetera loader as next.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Speurneus_StartAct5_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Speurneus_WaitInEtcetera_Loader"; }
    }

    protected override bool ActiveInStory
    {
        get { return !QuestMan.IsAssigned(QuestId.AA5_FindPolpo); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.AA5_FindPolpo); }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.SpawnPoint = "SpeurneusAbyssIdleSpawn";
        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.AA5_SpeurneusGivesQuestFindPolpo;
        if (ActiveInStory)
        {
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;
            parameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA5_FindPolpo);
        }
    }
}
