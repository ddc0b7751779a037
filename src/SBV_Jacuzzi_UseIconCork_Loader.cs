/*
 * Cork-placing loader. It is active only while VA3_RefillJacuzzi is assigned, and it chooses
 * between the use-icon behaviour and the plain jacuzzi. Once the "insertedcork" flag is true, it
 * switches to SBV_Jacuzzi_Empty_Loader and saves.
 */
using Lornevel;
using Lornevel.Story;

public class SBV_Jacuzzi_UseIconCork_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA3_RefillJacuzzi); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return Actor.State.GetBool("insertedcork"); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieKwatTowerExterior;
        Actor.State.SpawnPoint = "JacuzziSpawn";
        Actor.State.CurrentDialog = string.Empty;
        // When the quest is not assigned, the jacuzzi still loads at the same spot, but as the
        // base behaviour with no cork use icon.
        Actor.State.CurrentBehaviour = ActiveInStory ? "SBV_Jacuzzi_UseIconCork" : typeof(JacuzziStoryBehaviour).Name;
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_Jacuzzi_Empty_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
