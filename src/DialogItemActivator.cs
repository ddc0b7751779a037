/*
 * Ties a collectible's activation to whether a named dialog is finished. Once the story's actors
 * have started, and again whenever that dialog ends, it sets the CollectibleItem on this object
 * active only if the dialog is finished. The listener is registered only while enabled, and CopyTo
 * clones the dialog name onto another object.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class DialogItemActivator : MonoBehaviour, IClonableBehaviour
{
    public string associatedDialog;

    private IEnumerator Start()
    {
        while (!GameController.Story.ActorMan.AreActorsStarted)
        {
            yield return null;
        }

        CheckItemActive();
    }

    private void OnEnable()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == associatedDialog)
        {
            CheckItemActive();
        }
    }

    private void CheckItemActive()
    {
        var dialogMan = GameController.Story.DialogMan;
        // An unknown dialog logs an error and leaves the item's activation unchanged.
        if (!dialogMan.HasDialog(associatedDialog))
        {
            Debug.LogErrorFormat(gameObject, "Dialog Item Activator on {0} requests a non-existing dialog '{1}'.\nIs this a dialog from a different story?", gameObject.name, associatedDialog);
            return;
        }
        
        var ci = GetComponent<CollectibleItem>();
        if (ci != null)
        {
            ci.SetActivated(dialogMan.IsDialogFinished(associatedDialog));
        }
    }

    public MonoBehaviour CopyTo(GameObject obj)
    {
        var dia = obj.AddComponent<DialogItemActivator>();
        dia.associatedDialog = associatedDialog;
        return dia;
    }
}
