/*
 * Behaviour for Bendert after an item is used on him. It waits for the GUI to show and then hide,
 * and then starts his cutscene. When that cutscene ends, it starts the machine dialog, forces a
 * loader check, moves him to his spawn object and triggers Panic.
 */
using UnityEngine;
using System.Collections;
using Lornevel.Story;
using Messenger = Lornevel.Messenger;

public class SBQ_Bendert_WaitingForFlour : DefaultStoryBehaviour
{
    IEnumerator StartCutsceneAfterAquire()
    {
        UIController ui = UIController.Instance;
        // The first loop waits until the GUI shows and the second until it hides again; without
        // the first, the cutscene could start before the GUI had appeared.
        while (!ui.GUIIsShowing)
        {
            yield return null;
        }
        while (ui.GUIIsShowing)
        {
            yield return null;
        }
        // Subscribed only here and removed on the first matching end, so this cutscene is handled
        // once.
        Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
        UIController.StartCutscene(GlobalNames.QA1BendertCutscene);
    }

    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        StartCoroutine(StartCutsceneAfterAquire());
    }

    private void OnCutsceneEnded(string cutscene)
    {
        if (cutscene != GlobalNames.QA1BendertCutscene) return;
        Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);

        GameController.Story.DialogMan.StartDialog(DialogNames.QA1_BendertMachineOntploft);
        Actor.ForceLoaderCheck();

        Transform spawn = GameObject.Find(Actor.State.SpawnPoint).transform;
        gameObject.transform.position = spawn.position;
        gameObject.transform.rotation = spawn.rotation;

        if (GetComponent<Animator>() != null)
        {
            GetComponent<Animator>().SetTrigger("Panic");
        }
    }
}
