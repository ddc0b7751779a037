/*
 * Makes the eagle actor clickable and keeps its highlight in step with the saved state of two
 * dialogs. Once the story state is loaded and actors have started, it computes the highlight, then
 * recomputes it whenever either dialog ends. A click within InteractionDistance of the player
 * starts the eagle dialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Lornevel;
using Lornevel.Story;

[RequireComponent(typeof(ActorHighlight))]
[RequireComponent(typeof(DialogPortraitContainer))]
public class Act3_EagleBehaviour : MonoBehaviour, IPointerClickHandler
{
    private static readonly float InteractionDistance = 3f;
    
    IEnumerator Start()
    {
        yield return StartCoroutine(InitializeBehaviour());
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
    }

    private IEnumerator InitializeBehaviour()
    {
        // Waits for both the loaded story state and started actors before reading any dialog
        // state.
        while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
        {
            yield return null;
        }
        CheckHighlighted();
    }

    private void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog != DialogNames.DA3_OeiHijKomtUitFopjesland && args.dialog != DialogNames.DA3_Arend) return;
        CheckHighlighted();
    }

    private void CheckHighlighted()
    {
        var dialogMan = GameController.Story.DialogMan;
        DialogState claudeState = dialogMan.GetDialogState(DialogNames.DA3_OeiHijKomtUitFopjesland);
        DialogState eagleState = dialogMan.GetDialogState(DialogNames.DA3_Arend);

        // Highlighted while the eagle dialog is unfinished; after that, only while the other
        // dialog has set "eaglecanjoin" and the eagle dialog has not set "issatisfied".
        GetComponent<ActorHighlight>().enabled = !eagleState.IsFinished ||
                                                 (eagleState.IsFinished && claudeState.GetBool("eaglecanjoin") &&
                                                  !eagleState.GetBool("issatisfied"));
    }

    public void OnClick()
    {
        // Clicks from farther than 3 units away are ignored without any feedback.
        if (Vector3.Distance(transform.position, GameController.Instance.Player.transform.position) > InteractionDistance) return;
        Dictionary<string, Texture2D> portraitContainer = GetComponent<DialogPortraitContainer>().AsDictionary;
        GameController.Story.DialogMan.StartDialog(DialogNames.DA3_Arend, portraitContainer);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        eventData.Use();
    }
}
