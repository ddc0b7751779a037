/*
 * Places Polpo at an idle spawn in the abyss scene. Until the new-song-for-Hydira quest is
 * assigned, it sets up a highlighted click dialog that assigns that quest and completes the
 * found-Polpo condition of the find-Polpo quest. IsReadyForNextBehaviour is fixed at false and no
 * next loader is named.
 */
using UnityEngine;
using Lornevel;

public class SBA_Polpo_BackInAbyss_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !QuestMan.IsAssigned(QuestId.AA5_NewSongForHydira); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieAbyss;
        Actor.State.SpawnPoint = "PolpoAbyssIdleSpawn";
        // Once the new-song quest is assigned, ActiveInStory is false and the behaviour name is
        // cleared instead of configuring parameters.
        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.AA5_PolpoGivesQuestNewSongForHydira;
            parameters.ActionsOnDialog.AddQuestToAssign(QuestId.AA5_NewSongForHydira);
            parameters.ActionsOnDialog.SetConditionToComplete(QuestId.AA5_FindPolpo, QuestConditions.AA5_FindPolpo.FoundPolpo);
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
