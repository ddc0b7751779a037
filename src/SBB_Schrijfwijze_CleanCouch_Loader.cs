/*
 * Places the actor at Schrijfwijze in BoomenieWisdomField with the bucket mission. It is ready
 * once BA3_SchrijfwijzeGeeftMissieZeep has finished, which the behaviour plays after a bucket
 * drop, and then names SBB_Schrijfwijze_NeedSoap_Loader.
 */
using Lornevel.Story;

public class SBB_Schrijfwijze_CleanCouch_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return true; } }
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA3_SchrijfwijzeGeeftMissieZeep); } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
        Actor.State.SpawnPoint = "Schrijfwijze";
        Actor.State.CurrentDialog = DialogNames.BA3_SchrijfwijzeGeeftMissieEmmer;
        Actor.State.CurrentBehaviour = "SBB_Schrijfwijze_CleanCouch";
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBB_Schrijfwijze_NeedSoap_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
