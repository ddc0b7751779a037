/*
 * Waits until story actors have started, then enables the CollectibleItem only once the
 * BA4_SchrijfwijzeUseIconHout dialog has finished. CopyTo lets the behaviour be added to a cloned
 * object.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class SBBAct4TonBehaviour : MonoBehaviour, IClonableBehaviour
{
    // Use this for initialization
    IEnumerator Start()
    {
        while (!GameController.Story.ActorMan.AreActorsStarted)
            yield return null;

        CheckItemActive();
    }

    void CheckItemActive()
    {
        CollectibleItem item = GetComponent<CollectibleItem>();
        if (item != null)
        {
            item.SetActivated(GameController.Story.DialogMan.IsDialogFinished(DialogNames.BA4_SchrijfwijzeUseIconHout));
        }
    }

    public MonoBehaviour CopyTo(GameObject obj)
    {
        return obj.AddComponent<SBBAct4TonBehaviour>();
    }
}
