/*
 * Keeps the baby dragon idle on the Cosmic Mountain beach, with no behaviour, until three quests
 * are completed and the gatekeeper dialog has finished, then hands it to the backpack loader.
 * Listeners added in Awake and removed in OnDestroy force a loader check whenever one of those
 * quests completes or that dialog ends, so the move can happen during play.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_BabyDragon_PlayingOnTheBeach_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get
        {
            return "SBA_BabyDragon_ReadyToGoInBackpack_Loader";
        }
    }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            // All three quests and the gatekeeper dialog are required; each has its own listener
            // below.
            return QuestMan.IsCompleted(QuestId.AA4_MakeFarAwayGlass) &&
                QuestMan.IsCompleted(QuestId.AA4_FindMathematicalFormula) &&
                QuestMan.IsCompleted(QuestId.AA4_SaveBalthasar) &&
                GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA4_AntwanGatekeeper);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;
        Actor.State.SpawnPoint = "DragonBabyBeachCribbePlayingSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }

    private void Awake()
    {
        // Both message kinds feed the condition, so each gets a recheck.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // Other quests cannot change readiness and are ignored.
        switch (args.quest.Id)
        {
            // A completion only triggers a recheck; for example, if SaveBalthasar completes while
            // the glass quest is still open, the check runs and the dragon stays on the beach.
            case (int)QuestId.AA4_MakeFarAwayGlass:
            case (int)QuestId.AA4_FindMathematicalFormula:
            case (int)QuestId.AA4_SaveBalthasar:
                Actor.ForceLoaderCheck();
                break;
        }
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        // Only the gatekeeper dialog is part of the condition, so no other dialog ending can
        // change readiness.
        if(args.dialog == DialogNames.AA4_AntwanGatekeeper)
        {
            Actor.ForceLoaderCheck();
        }
    }
}
