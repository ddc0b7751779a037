/*
 * Keeps the witch waiting for a plain cape, active only while no cold cape is in the backpack and
 * its quest is not completed. Using the cape on her plays a dialog, takes the cape and gives the
 * cold cape. Readiness depends only on the story being past act 4.
 */
using UnityEngine;
using Lornevel.Story;

public class SBQ_HeksHellehemels_WaitingForColdcape_Loader : StoryBehaviourLoader
{
    private static readonly string CapeDialog = DialogNames.QA4_HeksKoudecape;

    protected override bool ActiveInStory
    {
        get
        {
            bool coldcapeAvailable = GameController.Story.BackPack.ContainsActorByObjectId(ActorId.ColdCape);
            bool questCompleted = GameController.Story.QuestMan.IsCompleted(QuestId.QA4_MakeColdcape);

            // Example: after the swap the backpack holds ColdCape, so this returns false; if the
            // cape later leaves the backpack, a completed quest keeps it false.
            return !coldcapeAvailable && !questCompleted;
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.CurrentAct > 4; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.QuestieEdge;
        Actor.State.SpawnPoint = "HeksHellehemelsIdleSpawn";
        if (!ActiveInStory)
        {
            Actor.State.CurrentBehaviour = string.Empty;
            return;
        }

        DefaultStoryBehaviourParameters p = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        p.HighlightOnStart = false;
        p.OnClickDialog = CapeDialog;

        p.UseIconItem = ActorId.Cape;
        p.OnItemDialog = DialogNames.QA4_HeksUseIconCape;

        p.ActionsOnItem.AddItemToRemove(ActorId.Cape);
        p.ActionsOnItem.AddItemToGive(ActorId.ColdCape);
    }

    public override void SetNextStoryState()
    {
        Actor.State.Loader = "SBQ_HeksHellehemels_GiveMissionRepairHouse_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
