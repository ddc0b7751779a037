/*
 * Waits at the volcano for a FireIceCream until VA4_MakeFireIcecream is completed. Under the
 * SBV_VulkamaIcecream_WaitingForIceCream behaviour, handing it over plays a dialog, removes it and
 * completes the IceCream condition. The loader never reports readiness, and SetNextStoryState does
 * nothing.
 */
using Lornevel.Story;

public class SBV_VulkamaIcecream_WaitingForIceCream_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.QuestMan.IsCompleted(QuestId.VA4_MakeFireIcecream);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return false;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.SpawnPoint = "VulkamaIjs";
        Actor.State.CurrentScene = GlobalNames.VernieVolcano;

        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters dsbp = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

        dsbp.OnClickDialog = DialogNames.VA4_VulkamaIjsGeeftMissieVuurijs;
        dsbp.UseIconItem = ActorId.FireIceCream;
        // ForceLoaderOnItem is set; the completed quest makes ActiveInStory false on any later
        // evaluation.
        dsbp.ForceLoaderOnItem = true;
        dsbp.OnItemDialog = DialogNames.VA4_VulkamaIjsUseIconVuurijsje;
        dsbp.ActionsOnItem.AddItemToRemove(ActorId.FireIceCream);
        dsbp.ActionsOnItem.SetConditionsToComplete(QuestId.VA4_MakeFireIcecream, QuestConditions.VA4_MakeFireIcecream.IceCream);

        Actor.State.CurrentBehaviour = "SBV_VulkamaIcecream_WaitingForIceCream";
    }

    public override void SetNextStoryState()
    {

    }
}
