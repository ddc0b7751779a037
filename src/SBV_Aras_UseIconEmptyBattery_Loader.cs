// Batterij gebruiken terwijl Aras nog wel/bijna klaar is met de missiestenen
public class SBV_Aras_UseIconEmptyBattery_Loader : StoryBehaviourLoader
{
    #region StoryBehaviourLoader implementation

    protected override bool ActiveInStory
    {
        get
        {
            // Both quests must be assigned at the same time; if either is missing, this loader is
            // inactive.
            return GameController.Story.QuestMan.IsAssigned(QuestId.VA5_MakeFuel) &&
                GameController.Story.QuestMan.IsAssigned(QuestId.VA5_FixInventionAras);
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // The backpack may hold no battery, which is why d2 checks for null first.
            var batteryActor = GameController.Story.BackPack.GetFirstActorByObjectId(Lornevel.Story.ActorId.Battery);
            bool d1 = GameController.Story.DialogMan.IsDialogFinished(DialogNames.VA5_ArasUseIconBatterijenEnMissieOpladen);
            // Full means charge equals maxcharge: charge 3 with maxcharge 3 gives true, and 2 with
            // 3 gives false unless d1 already holds.
            bool d2 = (batteryActor != null && batteryActor.State.GetNumber("charge") == batteryActor.State.GetNumber("maxcharge"));
            // Either the charging dialog has finished or a full battery is carried; either one is
            // enough to advance.
            return d1 || d2;
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieRocketInterior;
        Actor.State.SpawnPoint = "ArasSpawn";

        var behaviourParam = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        behaviourParam.HighlightOnStart = false;
        behaviourParam.OnClickDialog = DialogNames.VA5_ArasGeeftMissieBrandstof;
        behaviourParam.UseIconItem = Lornevel.Story.ActorId.Battery;
        behaviourParam.OnItemDialog = DialogNames.VA5_ArasUseIconBatterijenEnMissieOpladen;
        // Using the battery can then trigger the loader check that IsReadyForNextBehaviour
        // answers.
        behaviourParam.ForceLoaderOnItem = true;
    }


    public override void SetNextStoryState()
    {
        // Goes on to the step where Aras accepts the charged battery.
        Actor.State.Loader = "SBV_Aras_UseIconChargedBattery_Loader";
        Lornevel.Story.StateSaveRequest.SaveState(Actor.State);
    }

    #endregion
}
