/*
 * Moves Najade to the mechanic lab spawn. While Hydira's new-song quest is not completed, she has
 * a highlighted click dialog about Hydira's music, with the highlight turned off during the
 * dialog; afterwards her behaviour is empty.
 */
using UnityEngine;

public class SBA_Najade_TellsAboutSong_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Najade_WeighAnchor_Loader"; }
    }

    protected override bool ActiveInStory
    {
        get { return !QuestMan.IsCompleted(QuestId.AA5_NewSongForHydira); }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Readiness checks protect-crew alone, so she can move to the weigh-anchor loader even if
        // the song quest is still open.
        get { return QuestMan.IsCompleted(QuestId.AA1_ProtectCrew); }
    }

    public override void SetActiveStoryState()
    {
        
        Actor.State.CurrentScene = GlobalNames.AquaticLabSceneName;
        Actor.State.SpawnPoint = "NajadeMechaniclabIdleSpawn";

        if (ActiveInStory)
        {
            var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

            behaviourParams.OnClickDialog = DialogNames.AA5_NajadeKnowsMusicHydira;
            behaviourParams.HighlightOnStart = true;
            behaviourParams.DisableHighlightOnDialog = true;
        }        
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }

    }
}
