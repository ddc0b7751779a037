/*
 * Loader for the crocodile waiting to turn green again, active under the same rule as the bleached
 * loader: exactly one VA4_HelpAlfieWand condition complete. While active, using the green bucket
 * plays a dialog, removes the bucket, completes the Crocodile condition and forces a loader check.
 * That raises the count to two, so the next evaluation falls into the inactive branch at
 * SpawnPointCrocodile with no behaviour. It is never ready for a next behaviour.
 */
using UnityEngine;
using Lornevel.Story;
using Lornevel;


public class SBV_Crocodile_WantsToBecomeGreenAgain_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get
        {
            return GameController.Story.QuestMan.NrCompletedConditions(QuestId.VA4_HelpAlfieWand) == 1;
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
        Actor.State.CurrentScene = GlobalNames.VernieSwamp;

        if (ActiveInStory)
        {
            Actor.State.SpawnPoint = "SpawnCrocodileAlfieWand";
            var behaviourParameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParameters.UseIconItem = ActorId.BucketGreen;
            behaviourParameters.ActionsOnItem.AddItemToRemove(ActorId.BucketGreen);
            behaviourParameters.ActionsOnItem.SetConditionsToComplete(QuestId.VA4_HelpAlfieWand, QuestConditions.VA4_HelpAlfieWand.Crocodile);
            behaviourParameters.ForceLoaderOnItem = true;
            behaviourParameters.OnItemDialog = DialogNames.VA4_KrokodilUseIconGroeneKleur;
            // The behaviour set here is the bleached crocodile class, whose item action restores
            // the default colour.
            behaviourParameters.State.CurrentBehaviour = "SBV_Crocodile_GotBleached";
        }
        else
        {
            Actor.State.SpawnPoint = "SpawnPointCrocodile";
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
