/*
 * Runs a character in the gorilla scene whose click always starts the ring mission dialog with
 * portraits from a scene container. Its listener, added in DoInit and removed in OnDestroy,
 * handles two dialogs. The end of the ring dialog clears the character's quest icon and marks the
 * gorilla ring target in the current scene. The end of the second dialog starts a teleport and
 * blocks further clicks.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;
using System.Collections.Generic;

public class SBD_Kosmon_GorillasNoRing : StoryBehaviour
{
    Dictionary<string, Texture2D> dialogParams;
    bool teleporting = false;

    protected override void DoInit()
    {
        Actor.Highlighted = true;
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        // Portraits are passed to StartDialog, keyed by name as the container supplies them.
        dialogParams = GameObject.Find(SBD_DierieACT2.DialogPortraitsPath).GetComponent<DialogPortraitContainer>().AsDictionary;
        // The quest-giver icon is shown only while the ring dialog is unfinished.
        if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA2M1_RingMissie))
        {
            Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.QuestGiver;
        }
    }

    protected override void OnClickInRange()
    {
        if (!teleporting)
        {
            // Only the ring mission dialog is started from here, even after it is finished.
            GameController.Story.DialogMan.StartDialog(DialogNames.DA2M1_RingMissie, dialogParams);
        }
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.DA2M1_RingMissie)
        {
            Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
            args.ssr.Add(Actor.State);

            SceneState gorillaState = GameController.Story.SceneStateMan.GetCurrentSceneState();
            gorillaState.AddQuestNavIcon(QuestId.DA2_FetchGorillaRing, QuestNavInfo.QuestIconType.QuestTarget, "navpoint53");
            args.ssr.Add(gorillaState);
        }
        if (args.dialog == DialogNames.DA2M2_KosmonNodigtUitUseIconGust)
        {
            // Set before the teleport starts, so clicks made during it start no dialog.
            teleporting = true;
            InitiateTeleport();
        }
    }
}
