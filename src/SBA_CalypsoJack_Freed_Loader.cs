/*
 * Places the freed Calypso Jack at Port Aquas with the CalypsoJack prefab and the bartender
 * behaviour. Awake subscribes to quest-assigned and dialog-ended messages, and OnDestroy removes
 * both. Each matching message calls ForceLoaderCheck, so readiness is retested when one of its
 * inputs may have changed. Readiness needs the drink dialog finished and the find-sea-cow quest
 * assigned, and leads to SBA_CalypsoJack_GivesQuestActionPlan_Loader.
 */
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;
using UnityEngine;

public class SBA_CalypsoJack_Freed_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return
                GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA3_SpeurneusNeedsDrink) &&
                QuestMan.IsAssigned(QuestId.AA3_FindSeaCow);
        }
    }

    protected override string NextStoryStateLoader
    {
        get { return typeof(SBA_CalypsoJack_GivesQuestActionPlan_Loader).Name; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = GlobalNames.CalypsoJackPortAquasIdleSpawn;
        Actor.State.Prefab = "CalypsoJack";
                
        // The returned parameters are not modified here.
        ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        Actor.State.CurrentBehaviour =
            typeof(SBA_CalypsoJack_PortAquasBartender).Name;
    }

    #region Messages
    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        // Matches the act-two bar quest by its numeric id; any other assigned quest is ignored.
        if (args.quest.Id == (int)QuestId.AA2_SaveBarJack)
        {
            Actor.ForceLoaderCheck();
        }
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {   
		if (args.dialog == DialogNames.AA3_SpeurneusNeedsDrink)
		{
            Actor.ForceLoaderCheck();
		}
    }
    #endregion
}
