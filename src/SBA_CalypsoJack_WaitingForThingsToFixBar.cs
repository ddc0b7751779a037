/*
 * Makes Calypso Jack wait for the bar's action items. A Busy flag decides whether a backpack item
 * target sits on the actor, and clicks or item use start dialogs that keep Busy set until they
 * end. When every action item is in the backpack, the items are removed and the action-plan quest
 * condition is completed. If the use-icon dialog ends at node 3, the grand-opening cutscene plays.
 * After the cutscene three actors are re-initialized, the frog band is moved into Port Aquas and
 * saved, frog music is enabled and Busy is cleared.
 */
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_CalypsoJack_WaitingForThingsToFixBar : StoryBehaviour
{
    /// <summary>
    /// Actors whose ForceInitialize is called once the grand-opening cutscene ends.
    /// </summary>
    static readonly ActorId[] _actorsToReload = new ActorId[]
    {
        ActorId.CalypsoJack, ActorId.FrogKendrick, ActorId.Balthasar
    };
    BackpackItemTarget _target;
    bool Busy { get; set; }

    protected override void DoInit()
    {
        SetBusy(false);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    void OnDestroy()
    {
        if (_target != null) Destroy(_target);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    /// <summary>
    /// Setting Busy destroys the item target and forgets it, so none is referenced during a dialog;
    /// clearing Busy adds a new target through CreateTarget.
    /// </summary>
    void SetBusy(bool value)
    {
        Busy = value;
        if (Busy && _target != null) { Destroy(_target); _target = null; }
        if (!Busy) CreateTarget();

    }

    void CreateTarget()
    {
        _target = gameObject.AddComponent<BackpackItemTarget>();
        _target.showIconDistance = Info.interactionDistance;
        _target.Init(Info.UseIconAnchor, ExecuteActionPlanCalypsoBarMonitor.ActionItems);
    }

    protected override void OnClickInRange()
    {
        if (!Busy)
        {
            SetBusy(true);
            GameController.Story.DialogMan.StartDialog(DialogNames.AA3_JackOnClickActionItemsCalypsoBar);
        }
    }
    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.AA3_JackOnClickActionItemsCalypsoBar)
        {
            SetBusy(false);
        }
        else if (args.dialog == DialogNames.AA3_JackUseIconActionItemsCalypsoBar)
        {
            // Only an end at node 3 plays the cutscene, and Busy then stays set until
            // OnCutSceneEndedActions clears it; any other end node clears Busy at once.
            if (args.node == 3)
            {
                CutscenePanelParams cpp = new CutscenePanelParams();
                cpp.AssetBundleName = GlobalNames.AA3CalypsoBarGrandOpening;
                UIController.StartCutscene(cpp, OnCutSceneEndedActions);
            }
            else
            {
                SetBusy(false);
            }
        }
    }

    private void OnCutSceneEndedActions(IPanelController obj)
    {
        foreach (ActorId actorId in _actorsToReload)
        {
            GameController.Story.ActorMan.FindActorByObjectId(actorId).ForceInitialize();
        }
        // One save request gathers every moved frog's state and is executed once, after the loop.
        StateSaveRequest ssr = new StateSaveRequest();
        foreach (KeyValuePair<string, string> frogFrom in ExecuteActionPlanCalypsoBarMonitor.frogBandInstances)
        {
            // Each entry's key is a state id and its value is the Port Aquas spawn point that frog
            // is given.
            Actor a = GameController.Story.ActorMan.GetActorByStateId(frogFrom.Key);
            a.State.CurrentScene = GlobalNames.AquariePortAquas;
            a.State.SpawnPoint = frogFrom.Value;
            a.ForceInitialize();
            ssr.Add(a.State);
        }
        GameObject.Find("Music").FindChild("FrogMusic").SetActive(true);
        ssr.Execute();
        SetBusy(false);
    }

    void OnItemPicked(ItemPickedParams ipp)
    {
        // Items are removed and the condition completed only when all action items are present,
        // both on the picker's save request; the use-icon dialog starts either way.
        if (GameController.Story.BackPack.ContainsActorsByObjectId(ExecuteActionPlanCalypsoBarMonitor.ActionItems))
        {
            foreach (ActorId objId in ExecuteActionPlanCalypsoBarMonitor.ActionItems)
            {
                Actor a = GameController.Story.BackPack.GetFirstActorByObjectId(objId);
                GameController.Story.BackPack.Remove(a.Id, ipp.ssr);
            }
           GameController.Story.QuestMan.CompleteCondition(QuestId.AA3_ExecuteActionPlanCalypsoBar, QuestConditions.AA3_ExecuteActionPlanCalypsoBar.ExecutedPlan, ipp.ssr);
        }
        SetBusy(true);
        GameController.Story.DialogMan.StartDialog(DialogNames.AA3_JackUseIconActionItemsCalypsoBar);
    }
  
}
