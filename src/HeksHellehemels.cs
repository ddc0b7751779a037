/*
 * Shows the broom while the popper quest is unfinished, or after act 4 while the house-repair
 * quest is unfinished. It hides the broom when a QuestCompleted message reports the popper quest.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class HeksHellehemels : MonoBehaviour
{
    public GameObject broom;

    // Use this for initialization
    void Start()
    {
        bool needsBroom1 = !GameController.Story.QuestMan.IsCompleted(QuestId.QA3_MakeOlokIsPopper);
        bool needsBroom2 = GameController.Story.CurrentAct > 4 && !GameController.Story.QuestMan.IsCompleted(QuestId.QA5_RepairHouse);
        bool needsBroom = needsBroom1 || needsBroom2;
        SetBroomActive(needsBroom);
    }

    private void Awake()
    {
        // Subscribing in Awake and unsubscribing in OnDestroy ties the listener to this object's
        // lifetime.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // Only the popper quest hides the broom here. Finishing the house-repair quest changes
        // nothing until Start runs again.
        if (args.quest.Id == (int)QuestId.QA3_MakeOlokIsPopper)
        {
            SetBroomActive(false);
        }
    }

    private void SetBroomActive(bool active)
    {
        broom.SetActive(active);
    }
}
