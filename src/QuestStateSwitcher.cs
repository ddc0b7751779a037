/*
 * Shows defaultActiveState while the quest is not completed and stateOnQuestCompletion once it is.
 * Start waits until the story state has loaded and then sets both objects. While the component is
 * enabled, every QuestCompleted message re-runs the check.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Shows one of two states depending on whether a quest is completed
/// </summary>
public class QuestStateSwitcher : MonoBehaviour
{
    public QuestId quest;
    public GameObject defaultActiveState;
    public GameObject stateOnQuestCompletion;

    // Use this for initialization
    private IEnumerator Start()
    {
        while (!GameController.Story.IsStoryStateLoaded)
        {
            yield return null;
        }

        SetCurrentActiveState();
    }

    private void SetCurrentActiveState()
    {
        QuestManager questMan = GameController.Story.QuestMan;

        defaultActiveState.SetActive(!questMan.IsCompleted(quest));
        stateOnQuestCompletion.SetActive(questMan.IsCompleted(quest));
    }

    private void OnEnable()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    /// <summary>
    /// The message arguments are ignored; completing any quest triggers a recheck of this
    /// component's own quest.
    /// </summary>
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        SetCurrentActiveState();
    }
}
