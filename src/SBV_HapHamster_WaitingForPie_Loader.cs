/*
 * Loader for the hamster waiting for a pie in the refectory, active until the pie use-icon dialog
 * has finished. While active, clicking replays the patent signature dialog. Using the pie plays
 * the use-icon dialog, removes the unsigned patent and gives the patent, and the behaviour also
 * removes the pie. Afterwards the hamster falls back to SB_HapHamster_Idle; the loader is never
 * ready.
 */
using UnityEngine;
using Lornevel.Story;
using Lornevel;

public class SBV_HapHamster_WaitingForPie_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA4_HapUseIconTaart);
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
        Actor.State.CurrentScene = GlobalNames.RefectoriumSceneName;
        Actor.State.SpawnPoint = "HapHamsterTalkSpawn";

        if (!ActiveInStory)
            Actor.State.CurrentBehaviour = "SB_HapHamster_Idle";
        else
        {
            var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParameters.UseIconItem = ActorId.Pie;
            behaviourParameters.OnClickDialog = DialogNames.VA4_HapHandtekeningPatent;
            behaviourParameters.OnItemDialog = DialogNames.VA4_HapUseIconTaart;
            behaviourParameters.ActionsOnItem.AddItemToRemove(ActorId.PatentNotSigned);
            behaviourParameters.ActionsOnItem.AddItemToGive(ActorId.Patent);
            Actor.State.CurrentBehaviour = "SBV_HapHamster_WaitingForPie";
        }
    }

    /// <summary>
    /// Empty, and IsReadyForNextBehaviour is always false, so this loader is the last in this
    /// chain.
    /// </summary>
    public override void SetNextStoryState()
    {
      
    }
}
