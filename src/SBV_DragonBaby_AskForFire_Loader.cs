/*
 * Loader for the dragon baby while VA4_MakeFireIcecream is active: it spawns in the classroom,
 * starts highlighted, and clicking plays the ice cream dialog with ForceLoader evaluation. Once
 * that dialog has finished, the loader is ready and hands over to the use-icon ice cream loader.
 * When the quest is not active the actor gets no behaviour.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBV_DragonBaby_AskForFire_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.IsActive(QuestId.VA4_MakeFireIcecream);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA4_DragonBabyIcecream);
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
            behaviourParameters.HighlightOnStart = true;
            // ForceLoader after the dialog lets IsReadyForNextBehaviour be rechecked as soon as
            // the ice cream dialog is finished.
            behaviourParameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBV_DragonBaby_UseIconIceCream_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
