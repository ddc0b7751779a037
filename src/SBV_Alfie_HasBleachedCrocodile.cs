/*
 * After each update to VA4_HelpAlfieWand, has Alfie play his magic and forces the actor's loader
 * check. The QuestUpdated listener is added in DoInit and removed in OnDisable.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_Alfie_HasBleachedCrocodile : DefaultStoryBehaviour
{
    #region Protected methods

    
    protected override void DoInit()
    {
        base.DoInit();

        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
    }

    void OnQuestUpdated(QuestMessageArgs args)
    {
        // Updates to other quests are ignored.
        if (args.quest.Id == (int)QuestId.VA4_HelpAlfieWand)
        {
            TestLastWand();
            Actor.ForceLoaderCheck();
        }
    }

    private void TestLastWand()
    {
        var alfie = gameObject.GetComponent<Alfie>();
        alfie.PlayWithMagic();
    }

    #endregion
}
