/*
 * Esmeralda's desert behaviour centres on Kameleon. While the delusion-glasses dialog is
 * unfinished, DoInit makes sure Kameleon carries an ActorHighlight. A click in range starts that
 * dialog, and when it ends the DialogEnded listener disables the highlight.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_Esmeralda_InDesert : EsmeraldaStoryBehaviour {

    public static string glassesParameter = "bought";

    /// <summary>
    /// This stays null if the dialog was already finished at init, which is why the end handler
    /// checks for null before disabling it.
    /// </summary>
    ActorHighlight _kameleonHighlight = null;

    void Awake() {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    void OnDestroy() {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    protected override void DoInit() {
        if(!GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_EsmeraldaTalksDelusionGlasses)) {
            _kameleonHighlight = Kameleon.GetComponent<ActorHighlight>();
            if(_kameleonHighlight == null) {
                _kameleonHighlight = Kameleon.AddComponent<ActorHighlight>();
            }
        }
    }

    void OnKameleonClicked() {
        if(!GetComponent<ActorInfo>().PlayerIsInRange)
            return;
        // The dialog starts if the glasses are not in the backpack or the dialog is unfinished;
        // with the glasses held and the dialog done, the click does nothing.
        if(!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.DelusionGlasses) || !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_EsmeraldaTalksDelusionGlasses)) {
            GameController.Story.DialogMan.StartDialog(DialogNames.PA1_EsmeraldaTalksDelusionGlasses);
        }
    }

    void OnDialogFinished(DialogMessageArgs args) {
        if(args.dialog == DialogNames.PA1_EsmeraldaTalksDelusionGlasses) {
            if(_kameleonHighlight != null) {
                _kameleonHighlight.enabled = false;
            }
        }
    }
}
