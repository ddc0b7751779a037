/*
 * Loader for the dragon baby waiting for ice cream, active until the made-fire-icecream dialog has
 * finished. While active, clicking replays the ice cream dialog and using ice cream plays the
 * use-icon dialog and runs SBV_DragonBaby_UseIconIceCream. It is never ready; after that dialog
 * the actor just loses its behaviour.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBV_DragonBaby_UseIconIceCream_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA4_DragonBabyMadeFireIcecream);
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
        Actor.State.CurrentScene = GlobalNames.ClassRoomSceneName;
        Actor.State.SpawnPoint = "DragonBabySpawn";

        if (!ActiveInStory)
            Actor.State.CurrentBehaviour = string.Empty;
        else
        {
            var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParameters.OnClickDialog = DialogNames.VA4_DragonBabyIcecream;
            behaviourParameters.UseIconItem = ActorId.IceCream;
            behaviourParameters.OnItemDialog = DialogNames.VA4_DragonBabyUseIconIcecream;
            // No forced loader check on the item here; the behaviour forces it itself after its
            // animation, dialog and backpack save.
            behaviourParameters.ForceLoaderOnItem = false;
            Actor.State.CurrentBehaviour = "SBV_DragonBaby_UseIconIceCream";
        }
    }
}
