/*
 * Bread pickup that stays hidden until quest QA1_SolveHunger is assigned. If the quest is already
 * assigned at init, it becomes a collectible at once. Otherwise it disables its renderers and
 * colliders, including inactive children, and waits for the quest-assigned message. On both paths,
 * SetPickable adds a CollectibleItem bound to the actor and destroys this component.
 */
using UnityEngine;
using Messenger = Lornevel.Messenger;
using Lornevel.Story;

public class SBQ_Bread : StoryBehaviour
{
    const QuestId AssociatedQuest = QuestId.QA1_SolveHunger;

	protected override void DoInit()
	{
        if (!GameController.Story.QuestMan.IsAssigned(AssociatedQuest))
        {
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
            SetEnabled(false);
        }
        else
        {
            SetPickable();
        }
	}

    void OnDisable()
    {
        // The listener is removed here too, so a component that is disabled or destroyed before
        // assignment stops listening.
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    void SetEnabled(bool e)
    {
        // Does nothing while this component is inactive or disabled, leaving renderers and
        // colliders as they were.
        if (this.isActiveAndEnabled)
        {
            Renderer[] rs = gameObject.GetComponentsInChildren<Renderer>(true);
            if (rs.Length > 0)
            {
                foreach (Renderer r in rs)
                {
                    r.enabled = e;
                }
            }
            Collider[] cs = gameObject.GetComponentsInChildren<Collider>(true);
            if (cs.Length > 0)
            {
                foreach (Collider c in cs)
                {
                    c.enabled = e;
                }
            }
        }
    }

    void OnQuestAssigned(QuestMessageArgs args)
    {
        // Quest-assigned messages for other quests are ignored; the id is compared as an int.
        if (args.quest.Id != (int)AssociatedQuest) return;
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        SetEnabled(true);
        SetPickable();
    }

    void SetPickable()
    {
        CollectibleItem collectible = gameObject.AddComponent<CollectibleItem>();
        collectible.Init(Actor);
        Destroy(this);
    }
}
