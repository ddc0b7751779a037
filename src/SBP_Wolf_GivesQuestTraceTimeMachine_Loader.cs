/*
 * Places the Wolf at WolfShrineSpawn in PlanetapieJangwa, ready for the act 4 loader once the act
 * exceeds 3. Until PA3_TraceTimeMachine is assigned, using the imprint runs a dialog, removes the
 * imprint, assigns that quest and completes the TalkedToWolf condition.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_Wolf_GivesQuestTraceTimeMachine_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader {
        get { return "SBP_Wolf_StartAct4_Loader"; }
    }

    public override bool IsReadyForNextBehaviour {
        get { return GameController.Story.CurrentAct > 3; }
    }

    protected override bool ActiveInStory {
        get { return !QuestMan.IsAssigned(QuestId.PA3_TraceTimeMachine); }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "WolfShrineSpawn";
        if (ActiveInStory) {
            DefaultStoryBehaviourParameters sbParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            sbParams.OnClickDialog = DialogNames.PA3_WolfOnClickImprintTimeTravelMachine;
            // Both the design and the imprint are use-icon items, but only the imprint is removed.
            sbParams.AddUseIconItem(ActorId.DesignTimeTravelMachine);
            sbParams.AddUseIconItem(ActorId.ImprintTimeTravelMachine);
            sbParams.OnItemDialog  = DialogNames.PA3_WolfUseIconImprintTimeTravelMachine;
            sbParams.ActionsOnItem.AddItemToRemove(ActorId.ImprintTimeTravelMachine);
            sbParams.ActionsOnItem.AddQuestToAssign(QuestId.PA3_TraceTimeMachine);
            sbParams.ActionsOnItem.SetConditionToComplete(QuestId.PA3_ShowDesignTimeMachineToWolf, QuestConditions.PA3_ShowDesignTimeMachineToWolf.TalkedToWolf);
        } else {
            // Once the quest is assigned, scene and spawn stay set and only the behaviour is
            // cleared.
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
