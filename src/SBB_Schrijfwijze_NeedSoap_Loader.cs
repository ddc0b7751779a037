/*
 * Covers the soap step and is ready once either of its two end dialogs has finished. Which one
 * finished decides the next loader: BA3_SchrijfwijzeUseIconVolleEmmer leads to the ask-squirrels
 * step, and otherwise the water step follows.
 */
using Lornevel.Story;

public class SBB_Schrijfwijze_NeedSoap_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory { get { return true; } }
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            DialogManager dm = GameController.Story.DialogMan;
            return dm.IsDialogFinished(DialogNames.BA3_SchrijfwijzeGeeftMissieWater)
                || dm.IsDialogFinished(DialogNames.BA3_SchrijfwijzeUseIconVolleEmmer);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.BoomenieWisdomFieldSceneName;
        Actor.State.SpawnPoint = "Schrijfwijze";
        Actor.State.CurrentDialog = DialogNames.BA3_SchrijfwijzeGeeftMissieZeep;
        Actor.State.CurrentBehaviour = "SBB_Schrijfwijze_NeedSoap";
    }

    public override void SetNextStoryState()
    {
        // Example: soap dropped with no water bucket means only GeeftMissieWater has finished, so
        // the negation is true and NeedWater_Loader is chosen.
        Actor.State.Loader = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA3_SchrijfwijzeUseIconVolleEmmer) ?
        "SBB_Schrijfwijze_NeedWater_Loader" : "SBB_Schrijfwijze_AskSquirrels_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
