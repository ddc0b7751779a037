/*
 * Handles Balthasar until act 3. While AA2_HelpBalthasarSleep is incomplete, he is tired and
 * accepts oxibells. Using them removes the required number, gives the aquamarine amulet and
 * completes the sleep quest. Once the quest is done, he moves to the sleep spawn with oneliner
 * group 1 and no behaviour. A QuestCompleted listener forces re-initialisation for that quest,
 * because the item itself does not force a loader check. SetNextStoryState resets the oneliner
 * group to 0 before handing over.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBA_Balthasar_UseOxibells_Loader : StoryBehaviourLoader {
	
    protected override string NextStoryStateLoader { get { return "SBA_Balthasar_StartAct3_Loader"; } }

    public override bool IsReadyForNextBehaviour
    {
        get
        {
            return GameController.Story.CurrentAct >= 3;
        }
    }
    protected override bool ActiveInStory
    {
        get
        {
            return !QuestMan.IsCompleted(QuestId.AA2_HelpBalthasarSleep);
        }
    }

    public override void SetActiveStoryState()
	{
		Actor.State.SpawnPoint = "BalthasarCaveTiredSpawn";
		Actor.State.CurrentScene = GlobalNames.AquarieCosmicMountain;

        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.AA2_BalthasarOnClickOxibells;
            parameters.OnItemDialog = DialogNames.AA2_BalthasarUseIconOxibells;
            // The item does not force a loader check here; the switch to the sleeping state comes
            // from OnQuestCompleted instead.
            parameters.ForceLoaderOnItem = false;

            parameters.UseIconItem = ActorId.Oxibel;
            // Each AddItemToRemove call removes one oxibell, so the loop removes exactly the count
            // defined on the Flip behaviour; for example, a count of 3 adds three removals.
            for (int i = 0; i < SBA_Flip_WantsToHelpWithTheOxibells.AmountOfOxibells; i++)
            {
                parameters.ActionsOnItem.AddItemToRemove(ActorId.Oxibel);
            }

            parameters.ActionsOnItem.AddItemToGive(ActorId.AquamarineAmulet);
            parameters.ActionsOnItem.SetConditionsToComplete(QuestId.AA2_HelpBalthasarSleep, QuestConditions.AA2_HelpBalthasarSleep.Helped);

            Actor.State.CurrentBehaviour = typeof(SBA_Balthasar_WearingAmuletDefaultStoryBehaviour).Name; 

        } else {
            Actor.State.SpawnPoint = "BalthasarCaveSleepSpawn";
            // The sleeping state uses oneliner group 1; SetNextStoryState resets it so later
            // loaders start from group 0.
            Actor.State.OnelinerGroup = 1;
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    public override void SetNextStoryState()
    {
        // The reset happens before the base call, so the next loader sees group 0.
        Actor.State.OnelinerGroup = 0;

        base.SetNextStoryState();
    }

    private void Awake()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted); 
    }
    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted); 
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)QuestId.AA2_HelpBalthasarSleep)
        {
            // ForceInitialize is used rather than a loader check, so the same loader re-applies
            // its state, which is now inactive, with the sleep spawn.
            Actor.ForceInitialize();
        } 
    }
}
