/*
 * Keeps Solange at the jungle tree. Until the rescue-baby-dragon quest completes, she has a
 * blanket click dialog, and using the blanket on her removes it, completes the rescue condition
 * and forces a loader check. She never reports ready.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_Solange_CanBePutToSleep_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !QuestMan.IsCompleted(QuestId.AA5_RescueBabyDragon); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return false; }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "SolangeJungleTreeIdleSpawn";
        // Once the rescue quest is completed, ActiveInStory is false and her behaviour is cleared
        // on the next setup instead of offering the blanket again.
        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.AA5_SolangeOnClickBlanket;
            parameters.UseIconItem = Lornevel.Story.ActorId.Blanket;
            parameters.OnItemDialog = DialogNames.AA5_SolangeUseIconBlanket;
            parameters.ActionsOnItem.AddItemToRemove(Lornevel.Story.ActorId.Blanket);
            parameters.ActionsOnItem.SetConditionToComplete(QuestId.AA5_RescueBabyDragon, QuestConditions.AA5_RescueBabyDragon.ResquedBabyDragon);
            parameters.ForceLoaderOnItem = true;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
