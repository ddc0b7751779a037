/*
 * Keeps the pathway behaviour only while BA3_CleanPathway is not completed, and is ready to
 * advance once the act counter exceeds 3. When inactive, the actor is still placed in
 * BoomenieBeautyRoad but gets no dialog or behaviour.
 */
using Lornevel.Story;

public class SBB_Napea_CleanPathway_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return !GameController.Story.QuestMan.IsCompleted(QuestId.BA3_CleanPathway); } }
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.CurrentAct > 3; } }

    public override void SetActiveStoryState()
    {
        // After BA2_FindMoonstones is completed, the actor uses oneliner group Two; otherwise the
        // stored group is left as it is.
        if (GameController.Story.QuestMan.IsCompleted(QuestId.BA2_FindMoonstones))
        {
            Actor.State.OnelinerGroup = (int)Oneliners_NapeaGroup.NodeGroup.Two;
        }

        Actor.State.CurrentScene = GlobalNames.BoomenieBeautyRoadSceneName;
        // When inactive, the dialog and behaviour are set to empty strings, while the scene and
        // spawn point are still assigned.
        Actor.State.CurrentDialog = ActiveInStory ? DialogNames.BA3_NapeaGeeftMissieBananen : string.Empty;
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBB_Napea_CleanPathway" : string.Empty;
        Actor.State.SpawnPoint = "NapeaSpawn";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Napea_Act4_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
