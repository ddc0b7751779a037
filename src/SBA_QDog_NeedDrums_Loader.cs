/*
 * Sets QDog up at Port Aquas so that using iron drums on it trades them for toxic waste and
 * completes the river-pure condition of the purify-ice-river quest. It reports ready for the
 * waste-cleared loader once that quest is completed.
 */
using UnityEngine;
using Lornevel.Story;

public class SBA_QDog_NeedDrums_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_QDog_WasteCleared_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.AA5_PurifyIceRiver); }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "QDogPortAquasIdleSpawn";
        // The behaviour is cleared before ApplyBehaviourParameters, so any behaviour that call
        // sets is not overwritten here.
        Actor.State.CurrentBehaviour = string.Empty;
        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.AA5_QAnimalsFeedbackIronDrums;
        parameters.UseIconItem = Lornevel.Story.ActorId.IronDrum;
        // Each call adds one entry, so a single use removes five iron drums and the five give
        // calls below hand out five toxic waste items.
        parameters.ActionsOnItem.AddItemToRemove(Lornevel.Story.ActorId.IronDrum);
        parameters.ActionsOnItem.AddItemToRemove(Lornevel.Story.ActorId.IronDrum);
        parameters.ActionsOnItem.AddItemToRemove(Lornevel.Story.ActorId.IronDrum);
        parameters.ActionsOnItem.AddItemToRemove(Lornevel.Story.ActorId.IronDrum);
        parameters.ActionsOnItem.AddItemToRemove(Lornevel.Story.ActorId.IronDrum);
        parameters.ActionsOnItem.AddItemToGive(Lornevel.Story.ActorId.ToxicWaste);
        parameters.ActionsOnItem.AddItemToGive(Lornevel.Story.ActorId.ToxicWaste);
        parameters.ActionsOnItem.AddItemToGive(Lornevel.Story.ActorId.ToxicWaste);
        parameters.ActionsOnItem.AddItemToGive(Lornevel.Story.ActorId.ToxicWaste);
        parameters.ActionsOnItem.AddItemToGive(Lornevel.Story.ActorId.ToxicWaste);
        // This sets the same quest condition whose quest completion IsReadyForNextBehaviour
        // checks.
        parameters.ActionsOnItem.SetConditionToComplete(QuestId.AA5_PurifyIceRiver, QuestConditions.AA5_PurifyIceRiver.RiverPure);
        parameters.OnItemDialog = DialogNames.AA5_QAnimalsUseIconIronDrums;
        parameters.HighlightOnStart = true;
        // Paired with the quest action above so that the item use itself can lead to the loader
        // being re-evaluated.
        parameters.ForceLoaderOnItem = true;
    }
}
