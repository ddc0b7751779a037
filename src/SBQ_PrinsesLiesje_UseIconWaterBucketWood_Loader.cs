/*
 * First item step of the throne cleaning, reached once QA5_CleanThrone is assigned. The actor
 * keeps the cleaning mission as its click dialog, and using WaterBucketWood plays
 * QA5_LiesjeUseIconEmmerWater and removes the bucket. Once that dialog has finished, the royal
 * soap step follows.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Object = UnityEngine.Object;


public class SBQ_PrinsesLiesje_UseIconWaterBucketWood_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory => true;

    public override bool IsReadyForNextBehaviour => 
        GameController.Story.DialogMan.IsDialogFinished(DialogNames.QA5_LiesjeUseIconEmmerWater);

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieThroneRoom;
        Actor.State.SpawnPoint = "PrinsesLiesjeSpawn";

        var behaviourParams = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParams.HighlightOnStart = false;
        behaviourParams.OnClickDialog = DialogNames.QA5_LiesjeGeeftMissiePoetsbeurt;
        behaviourParams.UseIconItem = ActorId.WaterBucketWood;
        behaviourParams.ForceLoaderOnItem = true;
        behaviourParams.OnItemDialog = DialogNames.QA5_LiesjeUseIconEmmerWater;
        // The removed item is the same WaterBucketWood that triggers the item dialog.
        behaviourParams.ActionsOnItem.AddItemToRemove(ActorId.WaterBucketWood);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_PrinsesLiesje_UseIconKoningszeep_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
