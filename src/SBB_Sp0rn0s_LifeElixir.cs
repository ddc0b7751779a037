/*
 * Shows the actor in the sick pose and waits for a LifeElixir to be used on it. Using one removes
 * the elixir and completes the CuredSpeurneus condition in the same save request. Once saved, the
 * icon goes and the current dialog starts. When that dialog ends, the actor switches to the cured
 * animation and moves to the CuredSpawnName object's position and rotation.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBB_Sp0rn0s_LifeElixir : StoryBehaviour
{
    // This trigger is also used in SBB_Sp0rn0s_MissionKobolds so changing this will result in a mess in the squirrel animations!
    const string SittingSickTrigger = "SittingSick";
    const string CuredTrigger = "IdleNeutral";
    const string CuredSpawnName = "SpeurneusCuredSpawn";

    BackpackItemTarget target;

    protected override void DoInit()
    {
        animator.SetTrigger(SittingSickTrigger);
        AddUseIcon();
    }

    private void AddUseIcon()
    {
        target = gameObject.AddComponent<BackpackItemTarget>();
        target.Init(Info.UseIconAnchor, ActorId.LifeElixir);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);
        GameController.Story.QuestMan.CompleteCondition(QuestId.BA1_CureSpeurneusAndDragon, QuestConditions.BA1_CureSpeurneus.CuredSpeurneus, ipp.ssr);
        ipp.ssr.AddCallback((result) =>
        {
            Destroy(target);
            // Subscribed only after the save, so the listener exists just for this dialog;
            // OnDialogFinished removes it again.
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            GameController.Story.DialogMan.StartDialog(Actor.CurrentDialog);
            return;
        });
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        // Other dialogs ending meanwhile are ignored, keeping the listener until this actor's own
        // dialog ends.
        if (args.dialog != Actor.CurrentDialog)
        {
            return;
        }
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
        animator.SetTrigger(CuredTrigger);

        var spawn = GameObject.Find(CuredSpawnName).transform;
        gameObject.transform.position = spawn.position;
        gameObject.transform.rotation = spawn.rotation;
    }
}
