/*
 * Keeps Soorak sculpting at his ice-world spawn point, with no behaviour, until the river quest is
 * completed, then hands over to the river-pure loader.
 */
using UnityEngine;
using Lornevel.Story;

/// <summary>
/// Soorak sculpts until the river quest is completed.
/// </summary>
public class SBA_Soorak_StartAct5_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Soorak_RiverPure_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        // Only completion counts; assigning the river quest alone leaves Soorak here.
        get { return QuestMan.IsCompleted(QuestId.AA5_PurifyIceRiver); }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "SoorakIceSculptureCaveSculptingSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
