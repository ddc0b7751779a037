/*
 * Freya idles at her spawn in PlanetapieMetsaCyrimexschool with no behaviour until
 * PA4_MakeFireHoopAndStage is assigned, and then the WantsToGiveYouTwigs loader follows.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_Freya_StartAct4_Loader
    : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader => "SBP_Freya_WantsToGiveYouTwigs_Loader";

    public override bool IsReadyForNextBehaviour => QuestMan.IsAssigned(QuestId.PA4_MakeFireHoopAndStage);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieMetsaCyrimexschool;
        Actor.State.SpawnPoint = "FreyaSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
}
