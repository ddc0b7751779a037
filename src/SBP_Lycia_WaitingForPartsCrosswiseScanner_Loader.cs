/*
 * Keeps Lycia at LyciaSpawn with no behaviour while the crosswise scanner is being built and while
 * it waits for the Wasilango. Once SBP_CrosswiseScanner_WaitingForWasilango.HasWasilango is true,
 * it moves to SBP_Lycia_WantsToTellYouAboutWasilango_Loader. Two listeners force a loader check:
 * completion of PA2_BuildCrosswiseScanner and the scanner's HasWasilango message.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_Lycia_WaitingForPartsCrosswiseScanner_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Lycia_WantsToTellYouAboutWasilango_Loader"; }
    }

    protected override bool ActiveInStory
    {
        // This is true until the build quest is completed. For example, with two of three parts
        // given, the quest is not completed yet, so it returns true.
        get { return !QuestMan.IsCompleted(QuestId.PA2_BuildCrosswiseScanner); }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return SBP_CrosswiseScanner_WaitingForWasilango.HasWasilango; }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "LyciaSpawn";
        Actor.State.CurrentBehaviour = string.Empty;
    }
    #endregion

    #region events
    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        // The message name is a static string on the scanner behaviour. OnDestroy removes both
        // listeners using the same message names and handlers.
        Messenger.AddListener(SBP_CrosswiseScanner_WaitingForWasilango.HasWasilangoMessage, OnWasilango);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        Messenger.RemoveListener(SBP_CrosswiseScanner_WaitingForWasilango.HasWasilangoMessage, OnWasilango);
    }

    private void OnWasilango()
    {
        Actor.ForceLoaderCheck();
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.PA2_BuildCrosswiseScanner)
        {
            Actor.ForceLoaderCheck();
        }
    }
    #endregion
}
