/*
 * Keeps Aras at the Kosmon office pilot spawn. While the Kosmon mask is in the backpack, clicking
 * him plays one dialog, and using the mask item on him plays another and removes the mask. With
 * the mask gone, ActiveInStory is false, so the next SetActiveStoryState clears his behaviour. The
 * loader is ready for SBA_Aras_StartAct4_Loader once the story reaches act four.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class SBA_Aras_LookAtMask_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_Aras_StartAct4_Loader).Name; }
    }

    protected override bool ActiveInStory
    {
        // Check if BackPack contains actor kosmon mask.
        get { return GameController.Story.BackPack.ContainsActorByObjectId(ActorId.KosmonMask); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct >= 4; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = GlobalNames.ArasNavigatiaPilotSpawn;

        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters behaviourParameters =
                ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

            behaviourParameters.OnClickDialog = DialogNames.AA3_ArasOnClickKosmonMask;
            behaviourParameters.UseIconItem = ActorId.KosmonMask;
            behaviourParameters.OnItemDialog = DialogNames.AA3_ArasUseIconKosmonMask;

            behaviourParameters.ActionsOnItem.AddItemToRemove(ActorId.KosmonMask);
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
