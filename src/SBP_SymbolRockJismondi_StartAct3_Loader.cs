/*
 * Places the symbol rock at SymbolJismondiEntranceSpawn in PlanetapieJangwa with the inactive
 * behaviour, and readies the active loader when SBP_Kangoeroe_StartAct3_Loader.ReadyToEndAct is
 * true and PA3_KangarooGatekeeper is finished.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_SymbolRockJismondi_StartAct3_Loader : StoryBehaviourLoader
{
    void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    protected override string NextStoryStateLoader {
        get { return "SBP_SymbolRockJismondi_Active_Loader"; }
    }

    public override bool IsReadyForNextBehaviour {
        get { return SBP_Kangoeroe_StartAct3_Loader.ReadyToEndAct && GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA3_KangarooGatekeeper); }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "SymbolJismondiEntranceSpawn";
        Actor.State.CurrentBehaviour = "SBP_SymbolRockJismondi_Inactive";
    }

    //DYNAMIC LOADING

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Ending this dialog is one half of the readiness test, so a loader check runs then; a
        // change in ReadyToEndAct alone triggers nothing here.
        if (args.dialog == DialogNames.PA3_KangarooGatekeeper)
            Actor.ForceLoaderCheck();
    }
}
