/*
 * Once the story state has loaded, swaps the Vernie corridor door to its active version and
 * enables the door's trigger collider if the petrol quest is assigned. The quest listener also
 * opens it when the quest is assigned later. The loadable is reported finished after setup.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_Corridor_OpenVernie : MonoBehaviour, ISceneLoadable {
    private static readonly string TriggerName = "Trigger";

    private bool _isOpen;
    private bool _finished;
    private GameObject _door;
    private GameObject _activeDoor;

    public bool IsLoadableLoaded {
        get { return _finished; }
    }

    public bool UnregisterWhenFinished {
        get { return true; }
    }

    private IEnumerator Start() {
        GameController.Instance.RegisterLoadable(this);
        while (!GameController.Story.IsStoryStateLoaded) {
            yield return null;
        }
        _door = GameObject.Find(CorridorDoorNames.VernieDoorName);
        _activeDoor = _door.FindChild(CorridorDoorNames.ActiveName);
        // The active door is always shown. Only its trigger waits for the quest.
        ActivateDoor();
        // Covers the quest having been assigned before this scene loaded.
        if (GameController.Story.QuestMan.IsAssigned(QuestId.VA1_CollectPetrol)) {
            CheckOpenVernie();
        }
        _finished = true;
    }

    public void OnEnable() {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    public void OnDisable() {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    /// <summary>
    /// Other quest assignments are ignored.
    /// </summary>
    private void OnQuestAssigned(QuestMessageArgs args) {
        if (args.quest.Id == (int) QuestId.VA1_CollectPetrol) {
            CheckOpenVernie();
        }
    }

    private void ActivateDoor() {
        _door.transform.Find(CorridorDoorNames.NonActiveName).gameObject.SetActive(false);
        _activeDoor.SetActive(true);
    }

    private void CheckOpenVernie() {
        // Later calls do nothing, so the trigger is enabled once even if both the Start check and
        // the listener fire.
        if (_isOpen) {
            return;
        }
        _isOpen = true;
        _activeDoor.FindChild(TriggerName).GetComponent<Collider>().enabled = true;
    }
}
