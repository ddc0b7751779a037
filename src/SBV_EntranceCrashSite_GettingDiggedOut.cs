using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_EntranceCrashSite_GettingDiggedOut : StoryBehaviour
{
    private bool listeningToBeingDigOut;

    private const int ActWhereGettingDiggedOut = 2;
    
    protected override void DoInit()
    {
        // Any act after the one where the digging happens, or a bury quest completed already, means
        // the site is dug out; otherwise the site stays buried until the bury quest completes.
        var dugOut = GameController.Story.CurrentAct > ActWhereGettingDiggedOut || GameController.Story.QuestMan.IsCompleted(QuestId.MD_BuryHap); 
        Actor.ActorInstance.GetComponent<EntranceCrashSite>().SetDugOut(dugOut);

        if (!dugOut)
        {
            // The flag makes sure the listener is removed only once, whether by completion or by
            // destruction.
            listeningToBeingDigOut = true;
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        }
    }

    private void OnDestroy()
    {
        if (listeningToBeingDigOut)
        {
            listeningToBeingDigOut = false;
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        }
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // Only completion of this one quest frees the site; the listener is dropped right away so
        // later quest completions are ignored.
        if (args.quest.Id == (int)QuestId.MD_BuryHap)
        {
            listeningToBeingDigOut = false;
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
            Actor.ActorInstance.GetComponent<EntranceCrashSite>().SetDugOut(true);
        }
    }
}
