/*
 * Puts the unfrozen Lama at LamaSpawn in Jangwa with no behaviour and moves to
 * SBP_Lama_GivesApples_Loader once PA2_MakeJangwaCocktailDenzell is assigned. It listens for quest
 * assignments so the loader check is forced as soon as that quest is handed out.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_Lama_Unfrozen_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Lama_GivesApples_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return QuestMan.IsAssigned(QuestId.PA2_MakeJangwaCocktailDenzell); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "LamaSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
    #endregion

    #region events
    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
    }

    private void OnQuestAssigned(QuestMessageArgs args)
    {
        // Other assigned quests are ignored; the enum id is cast to int for the comparison.
        if (args.quest.Id == (int)QuestId.PA2_MakeJangwaCocktailDenzell)
        {
            Actor.ForceLoaderCheck();
        }
    }
    #endregion
}
