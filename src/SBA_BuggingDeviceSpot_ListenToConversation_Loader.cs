/*
 * Places the bugging-device spot in the refectorium and gives it the listening behaviour only
 * while AA2_EavesdropOnNajade is active. IsReadyForNextBehaviour is always false, so this loader
 * never hands over.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_BuggingDeviceSpot_ListenToConversation_Loader : StoryBehaviourLoader {

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    protected override bool ActiveInStory
    {
        get {
            return QuestMan.IsActive(QuestId.AA2_EavesdropOnNajade);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
        Actor.State.SpawnPoint = "BuggingDeviceSpotSpawn";
        if (ActiveInStory)
        {
            Actor.State.CurrentBehaviour = typeof(SBA_BuggingDeviceSpot_ListenToConversation).Name;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
