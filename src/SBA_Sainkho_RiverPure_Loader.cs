/*
 * Places Sainkho at the same ice-bank drumming spawn with a baby-dragon reminder dialog. It
 * reports ready for the dragon-saved loader once the rescue-baby-dragon quest is completed.
 */
using UnityEngine;

public class SBA_Sainkho_RiverPure_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_Sainkho_DragonSaved_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.AA5_RescueBabyDragon); }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieIceWorld;
        Actor.State.SpawnPoint = "SainkhoIceBankDrummingSpawn";
        DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.OnClickDialog = DialogNames.AA5_SainkhoReminderBabyDragon;
    }
}
