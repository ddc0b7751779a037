/*
 * Shows the kettle object once the Sibold kettle quest is completed, and at startup only before
 * act 2. Start waits frame by frame for the story state to load before deciding.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SiboldKettleBehaviour : MonoBehaviour, IClonableBehaviour {
    // Start is called before the first frame update
    private IEnumerator Start() {
        while (!GameController.Story.IsStoryStateLoaded) {
            yield return null;
        }

        SetEnabled(GameController.Story.QuestMan.IsCompleted(QuestId.QA1_GetKettleSibold) && GameController.Story.CurrentAct < 2);
    }

    private void Awake() {
        // Registered in Awake and kept while the object is inactive, so completing the quest can
        // reactivate it.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy() {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args) {
        if (args.quest.Id == (int)QuestId.QA1_GetKettleSibold) {
            SetEnabled(true);
        }
    }
    
    private void SetEnabled(bool e) {
        gameObject.SetActive(e);
    }
    /// <summary>
    /// Adds a fresh component to the clone and carries no state over.
    /// </summary>
    public MonoBehaviour CopyTo(GameObject obj) {
        return obj.AddComponent<SiboldKettleBehaviour>();
    }
}
