/*
 * Lets the sea bear hand out AA3_GetFlamingosOffStage. While that quest is unassigned, clicking
 * the highlighted actor opens a dialog that assigns it; after assignment the actor stays at its
 * spawn with no behaviour. Completing the quest makes the loader ready for
 * SBA_SeaBearPascal_OnStage_Loader. The QuestCompleted handler then re-initializes the actor and
 * switches on the PascalBacking child of the Music object.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_SeaBearPascal_GivesQuestGetFlamingosOfStage_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBA_SeaBearPascal_OnStage_Loader"; }
    }
    
    protected override bool ActiveInStory { get { return !QuestMan.IsAssigned(QuestId.AA3_GetFlamingosOffStage); } }
    
    public override bool IsReadyForNextBehaviour { get { return QuestMan.IsCompleted(QuestId.AA3_GetFlamingosOffStage); } }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.AquariePortAquas;
        Actor.State.SpawnPoint = "SeaBearPortAquasIdleSpawn";

        if (ActiveInStory)
        {
            var behaviourParam = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            behaviourParam.OnClickDialog = DialogNames.AA3_PascalGivesQuestGetFlamingosOffStage;
            behaviourParam.ActionsOnDialog.AddQuestToAssign(QuestId.AA3_GetFlamingosOffStage);
            behaviourParam.HighlightOnStart = true;
            behaviourParam.DisableHighlightOnDialog = true;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
    
    protected void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }
    
    protected void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }
    
    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // Quest ids arrive as ints, so the enum is cast for the comparison; all other completed
        // quests are ignored.
        if (args.quest.Id == (int)QuestId.AA3_GetFlamingosOffStage)
        {
            Actor.ForceInitialize();
            // GameObject.Find returns only active objects, so the Music object must be active in
            // the scene for this lookup to work.
            Extensions.FindChild(GameObject.Find("Music"), "PascalBacking").SetActive(true);
        }
    }
}
