/*
 * Lets the player bring dream machine parts to Aras to advance MakeDreamMachine. While idle, Aras
 * carries a BackpackItemTarget that accepts the part actor ids. A click, or OnItemPicked, starts a
 * dialog and marks the behaviour busy, which removes the target. When one of the feedback dialogs
 * ends, each carried part is removed and its condition completed; a finished quest reinitialises a
 * fixed list of actors.
 */
using Lornevel.Story;
using Lornevel;
using System.Collections.Generic;
using System.Linq;


public class SBP_Aras_ReadyToMakeDreamMachine : StoryBehaviour
{
    /// <summary>
    /// Maps each part's actor id to the MakeDreamMachine condition it completes. The keys also
    /// serve as the item ids the target accepts.
    /// </summary>
    static Dictionary<ActorId, string> DreamMachineParts;
    static readonly ActorId[] _actorsToReload; 
    BackpackItemTarget _target;
    /// <summary>
    /// True while a dialog started here is running. It blocks further clicks and decides whether
    /// the target exists.
    /// </summary>
    bool Busy { get; set; }

    static SBP_Aras_ReadyToMakeDreamMachine()
    {
        var kvPair = new Dictionary<ActorId, string>
        {
            { ActorId.ChewingGumMachine, QuestConditions.PA1_MakeDreamMachine.ChewingGumMachine },
            { ActorId.Chimney, QuestConditions.PA1_MakeDreamMachine.Chimney },
            { ActorId.Handles, QuestConditions.PA1_MakeDreamMachine.Handles},
            { ActorId.Pump, QuestConditions.PA1_MakeDreamMachine.Pump},
            { ActorId.Monitor, QuestConditions.PA1_MakeDreamMachine.Monitor},
            { ActorId.Bed, QuestConditions.PA1_MakeDreamMachine.Bed},
            { ActorId.Bolts, QuestConditions.PA1_MakeDreamMachine.Bolts}
        };
        DreamMachineParts = kvPair;

        // Characters to reinstantiate after MakeDreamMachine quest is completed
        _actorsToReload = new [] { ActorId.PlanetapieDreamMachine,
            ActorId.Speurneus,
            ActorId.Aras,
            ActorId.Betinna,
            ActorId.Nyala,
            ActorId.Jimmy};
    }

    protected override void DoInit()
    {
        SetBusy(false);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    void OnDestroy()
    {
        if (_target != null)
            Destroy(_target);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    /// <summary>
    /// Going busy destroys the target, and going idle creates a new one.
    /// </summary>
    void SetBusy(bool value)
    {
        Busy = value;
        if (Busy && _target != null)
        {
            Destroy(_target);
            _target = null;
        }
        if (!Busy)
            CreateTarget();
    }

    void CreateTarget()
    {
        _target = gameObject.AddComponent<BackpackItemTarget>();
        // The target's icon appears within the same distance the actor uses for interaction.
        _target.showIconDistance = Info.interactionDistance;
        _target.Init(Info.UseIconAnchor, DreamMachineParts.Keys.ToArray());
    }

    protected override void OnClickInRange()
    {
        if (!Busy)
        {
            SetBusy(true);
            GameController.Story.DialogMan.StartDialog(DialogNames.PA1_ArasOnClickDreamMachine);
        }
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.PA1_ArasOnClickDreamMachine)
        {
            SetBusy(false);
        }
        else if (args.dialog == DialogNames.PA1_ArasUseIconDreamMachine
            || args.dialog == DialogNames.PA1_ArasFeedbackDreamMachine)
        {
            SetBusy(false);
            BackPack backPack = GameController.Story.BackPack;
            foreach (KeyValuePair<ActorId, string> kvPair in DreamMachineParts)
            {
                // Only the first matching item per part id is taken, so each dialog end consumes
                // at most one part of each kind.
                Actor item = GameController.Story.BackPack.GetFirstActorByObjectId(kvPair.Key);
                if (item != null)
                {
                    // The removal and the condition completion both go into args.ssr, so they are
                    // saved together with the dialog's own request.
                    backPack.Remove(item.Id, args.ssr);
                    GameController.Story.QuestMan.CompleteCondition(QuestId.PA1_MakeDreamMachine,
                        kvPair.Value, args.ssr);
                }
            }

            if (GameController.Story.QuestMan.IsCompleted(QuestId.PA1_MakeDreamMachine))
            {
                // The result of FindActorByObjectId is used directly, so each listed id must
                // resolve to an actor.
                foreach (ActorId actorId in _actorsToReload)
                    GameController.Story.ActorMan.FindActorByObjectId(actorId).ForceInitialize();
            }
        }
    }

    void OnItemPicked(ItemPickedParams ipp)
    {
        // Open conditions minus parts already carried decide the dialog. For example, 3 open and 2
        // carried leaves 1, which plays the feedback dialog; 2 open and 2 carried leaves 0, which
        // plays the use dialog.
        int nrUnfinishedConditions = GameController.Story.QuestMan.NrUnfinishedConditions(QuestId.PA1_MakeDreamMachine);
        foreach (KeyValuePair<ActorId, string> kvPair in DreamMachineParts)
        {
            if (GameController.Story.BackPack.ContainsActorByObjectId(kvPair.Key))
                nrUnfinishedConditions--;
        }

        SetBusy(true);

        if (nrUnfinishedConditions <= 0)
            GameController.Story.StartDialog(DialogNames.PA1_ArasUseIconDreamMachine);
        else
           GameController.Story.StartDialog(DialogNames.PA1_ArasFeedbackDreamMachine);
    }
}
