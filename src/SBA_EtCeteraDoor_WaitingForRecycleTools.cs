/*
 * Makes the et cetera door wait for the plastic saw and the plastic press. While not busy, an item
 * target for both tools sits on the actor, and a click plays the on-click dialog. Picking items
 * plays the use-icon dialog if both tools are in the backpack, and a feedback dialog otherwise.
 * When the use-icon dialog ends, the tools are removed and the get-recycle-tools condition is
 * completed. The end of any dialog clears Busy and re-initializes the actor.
 */
using Lornevel;
using Lornevel.Story;

public class SBA_EtCeteraDoor_WaitingForRecycleTools : StoryBehaviour
{
    BackpackItemTarget _target;
    readonly ActorId[] _tools = new ActorId[] { ActorId.PlasticSaw, ActorId.PlasticPress };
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

    void SetBusy(bool value)
    {
        Busy = value;
        if (Busy && _target != null) { Destroy(_target); _target = null; }
        // A target is created only when none is held, so repeated clears do not add extra
        // components.
        if (!Busy && _target == null) CreateTarget();

    }

    void CreateTarget()
    {
        _target = gameObject.AddComponent<BackpackItemTarget>();
        _target.showIconDistance = Info.interactionDistance;
        _target.Init(Info.UseIconAnchor, _tools);
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.AA3_SpeurneusUseIconRecycleTools)
        {
            foreach (ActorId toolId in _tools)
            {
                // OnItemPicked starts this dialog only after finding both tools in the backpack.
                Actor a = GameController.Story.BackPack.GetFirstActorByObjectId(toolId);
                GameController.Story.BackPack.Remove(a.Id, args.ssr);
            }
            GameController.Story.QuestMan.CompleteCondition(QuestId.AA3_GetRecycleTools, QuestConditions.AA3_GetRecycleTools.GotTools, args.ssr);
        }
        SetBusy(false);
        Actor.ForceInitialize();
    }

    protected override void OnClickInRange()
    {
        if (!Busy)
        {
            SetBusy(true);
            GameController.Story.DialogMan.StartDialog(DialogNames.AA3_SpeurneusOnClickRecycleTools);
        }
    }

    void OnItemPicked(ItemPickedParams ipp)
    {
        if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.PlasticSaw)
            && GameController.Story.BackPack.ContainsActorByObjectId(ActorId.PlasticPress))
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.AA3_SpeurneusUseIconRecycleTools);
        }
        else
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.AA3_SpeurneusFeedbackRecycleTools);
        }
    }
}
