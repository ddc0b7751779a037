/*
 * Behaviour for Selma while she waits for the remote and canoe. A backpack item target is attached
 * only while the player holds both items. A click in range plays a short dialog, and OnItemPicked
 * plays the hand-over dialog. When the hand-over dialog ends, both items are removed, two quest
 * conditions are completed, AA4_FindLyricsForSelma is assigned and a cutscene leading to the
 * mountain beach starts. _busy and _target move together: going busy destroys the target, and
 * going idle rebuilds it.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Selma_WaitingForRemoteAndCanoe : StoryBehaviour
{
    /// <summary>
    /// Shared by the item target and the removal loop, so both use the same two items.
    /// </summary>
    private static readonly ActorId[] itemsToGive = new[] { ActorId.Remote, ActorId.Canoe };

    /// <summary>
    /// Null while either item is missing or a dialog is running.
    /// </summary>
    private BackpackItemTarget _target;
    /// <summary>
    /// True while one of Selma's dialogs is playing; it blocks new click dialogs and keeps the
    /// target removed.
    /// </summary>
    private bool _busy;

    protected override void DoInit()
    {
        CreateTarget();
    }

    private void CreateTarget()
    {       
        // With either item missing, no target is created, so the item target only appears once
        // both are held.
        if (PlayerHasRemoteAndCanoe())
        {
            _target = gameObject.AddComponent<BackpackItemTarget>();
            _target.showIconDistance = Info.interactionDistance;
            _target.Init(Info.UseIconAnchor, itemsToGive);
        }
    }

    protected override void OnClickInRange()
    {
        // Ignoring clicks while busy prevents a second dialog and a duplicate DialogEnded
        // listener.
        if (!_busy)
        {            
            Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

            GameController.Story.DialogMan.StartDialog(DialogNames.AA4_SelmaOnClickRemoteAndCanoe);
            SetBusy(true);            
        }
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        // DialogEnded fires for every dialog, so the name is checked before unsubscribing;
        // clearing busy then rebuilds the target if both items are still held.
        if (args.dialog == DialogNames.AA4_SelmaOnClickRemoteAndCanoe)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
            SetBusy(false);
        }
    }

    private void OnItemPicked(ItemPickedParams pickedParams)
    {
        // Busy is set first, so the item target is destroyed before the hand-over dialog starts.
        SetBusy(true);

        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnItemsGivenDialogEnded);
        GameController.Story.DialogMan.StartDialog(DialogNames.AA4_SelmaUseIconRemoteAndCanoe);
    }

    private void SetBusy(bool busy)
    {
        _busy = busy;
        if (busy)
        {
            if (_target != null)
            {
                Destroy(_target);
                _target = null;
            }
        }
        else
        {
            CreateTarget();
        }
    }

    /// <summary>
    /// Busy is never cleared on this path, so no target is rebuilt after the hand-over; the
    /// cutscene then moves to the mountain beach spawn.
    /// </summary>
    private void OnItemsGivenDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.AA4_SelmaUseIconRemoteAndCanoe)
        {
            Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnItemsGivenDialogEnded);
               
            var backpack = GameController.Story.BackPack;

            // Removes the first actor of each item kind by its Id; the removals and the quest
            // changes below all go into the dialog's save request args.ssr.
            for (int i = 0; i < itemsToGive.Length; i++)
            {
                var actor = backpack.GetFirstActorByObjectId(itemsToGive[i]);
                backpack.Remove(actor.Id, args.ssr);
            }

            var questMan = GameController.Story.QuestMan;
            questMan.CompleteCondition(QuestId.AA4_GetRemoteAndCanoe, QuestConditions.AA4_GetRemoteAndCanoe.RemoteAndCanoe, args.ssr);
            questMan.CompleteCondition(QuestId.AA4_GetMickyAndKwickyHome, QuestConditions.AA4_GetMickyAndKwickyHome.Helped, args.ssr);            
            questMan.AssignQuest(QuestId.AA4_FindLyricsForSelma, args.ssr);

            var cutscenePanelParams = new CutscenePanelParams
            {
                AssetBundleName = GlobalNames.AA4TakeMickyAndKwickyHome,
                NextScene = GlobalNames.AquarieCosmicMountain,
                SpawnPoint = GlobalNames.AquarieCosmicMountainBeachSpawn
            };
            UIController.StartCutscene(cutscenePanelParams);
        }
    }

    private bool PlayerHasRemoteAndCanoe()
    {
        var backpack = GameController.Story.BackPack;
        return backpack.ContainsActorByObjectId(ActorId.Canoe) && backpack.ContainsActorByObjectId(ActorId.Remote);
    }
}
