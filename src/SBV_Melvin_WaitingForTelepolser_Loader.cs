/*
 * While VA2_HelpMelvin isn't completed, Melvin waits in the lava village for the mini telepolser;
 * using that item on him removes it and completes the quest's MiniTelepolser condition. The next
 * loader is named through NextStoryStateLoader rather than SetNextStoryState, and readiness waits
 * on VA5_FillFueltank.
 */
using Lornevel.Story;
using UnityEngine.Scripting;

[Preserve]
internal class SBV_Melvin_WaitingForTelepolser_Loader : StoryBehaviourLoader
{
    protected override bool ActiveInStory
    {
        get { return !GameController.Story.QuestMan.IsCompleted(QuestId.VA2_HelpMelvin); }
    }

    protected override string NextStoryStateLoader
    {
        get { return "SBV_Melvin_OnParty_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsCompleted(QuestId.VA5_FillFueltank); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.VernieLavaVillage;
        Actor.State.SpawnPoint = "MelvinSpawn";
        
        // After VA2_HelpMelvin completes, he keeps the scene and spawn but gets an empty behaviour
        // name.
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.ForceLoaderOnItem = true;
        parameters.OnClickDialog = DialogNames.VA2_MelvinGeeftMissieMinitelepolser;
        parameters.UseIconItem = ActorId.MiniTelepolser;
        parameters.OnItemDialog = DialogNames.VA2_MelvinUseIconTelepolser;
        parameters.ActionsOnItem.AddItemToRemove(ActorId.MiniTelepolser);
        parameters.ActionsOnItem.SetConditionsToComplete(QuestId.VA2_HelpMelvin, QuestConditions.VA2_HelpMelvin.MiniTelepolser);
    }
}
