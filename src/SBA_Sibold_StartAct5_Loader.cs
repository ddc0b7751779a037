/*
 * Places Sibold next to the onsen on the cosmic mountain. While the rescue-baby-dragon quest is
 * assigned but not completed, he has a highlighted testimony dialog; otherwise his behaviour is
 * cleared.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Sibold_StartAct5_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Sibold_BeachParty_Loader"; }
    }

    protected override bool ActiveInStory
    {
        get { return QuestMan.IsAssigned(QuestId.AA5_RescueBabyDragon) && !QuestMan.IsCompleted(QuestId.AA5_RescueBabyDragon); }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Readiness depends on the weigh-anchor quest, not on the dragon quest that ActiveInStory
        // checks. Sibold stays here after testifying until that later quest completes. Finishing
        // his testimony dialog is what Solange's start loader waits for.
        get { return QuestMan.IsCompleted(QuestId.AA1_WeighAnchor); }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SiboldNextToOnsenIdleSpawn";
        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.AA5_SiboldTestifies;
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
