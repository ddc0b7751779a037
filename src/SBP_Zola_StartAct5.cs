/*
 * Enables the actor's one-liners on init. When cutscene PA5KosmonAndElovReunite ends, it starts
 * dialog PA5_ZolaReadyForAction. The listener added in DoInit is removed in OnDestroy.
 */
using Lornevel.Story;
using UnityEngine;
using Messenger = Lornevel.Messenger;

public class SBP_Zola_StartAct5 : StoryBehaviour
{
    protected override void DoInit()
    {
        actorOneliners.enabled = true;
        Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
    }

    private void OnCutsceneEnded(string cutsceneName)
    {
        if (cutsceneName == GlobalNames.PA5KosmonAndElovReunite)
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.PA5_ZolaReadyForAction);
        }
    }
}
