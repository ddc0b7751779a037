/*
 * Always-active loader that keeps the dragon in QuestieTreasureRoom with the unhighlighted
 * QA5_DraakMinderZiek dialog. It waits for QA5_SpeurneusGeeftMissiePleister to finish and then
 * hands over to the firefree-bandage loader, whose own activity check needs that same dialog
 * finished.
 */
using Lornevel.Story;

public class SBQ_Dragon_KwakOintmentDone_Loader : StoryBehaviourLoader 
{
    protected override bool ActiveInStory 
    {
        get { return true; }
    }

    public override bool IsReadyForNextBehaviour 
    {
        get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_SpeurneusGeeftMissiePleister); }
    }

    public override void SetActiveStoryState() 
    {
        Actor.State.CurrentScene = GlobalNames.QuestieTreasureRoom;
        Actor.State.SpawnPoint = "dragonSpawn";

        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.QA5_DraakMinderZiek;
        parameters.HighlightOnStart = false;
    }

    public override void SetNextStoryState() 
    {
        Actor.State.Loader = "SBQ_Dragon_UseIconFirefreeBandage_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }
}
