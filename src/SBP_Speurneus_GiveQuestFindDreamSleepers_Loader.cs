/*
 * Places Speurneus at the dream lab spawn. While this stage is active in the story, he is
 * highlighted and has a dialog that assigns the find-dream-sleepers quest and gives the dream
 * candidate list. The loader is ready for the waiting-for-candidates loader once that quest is
 * assigned.
 */
using UnityEngine;
using Lornevel.Story;

public class SBP_Speurneus_GiveQuestFindDreamSleepers_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader {
        get {
            return ("SBP_Speurneus_WaitingForCandidates_Loader");
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            return (StoryBehaviourLoader.QuestMan.IsAssigned (QuestId.PA1_FindDreamSleepers));
        }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "SpeurneusDreamlabSpawn";

        // ActiveInStory is not overridden here, so its value comes from the base loader.
        if (ActiveInStory) {

            var parameters = this.ApplyBehaviourParameters <DefaultStoryBehaviourParameters> ();
            parameters.OnClickDialog = DialogNames.PA1_SpeurneusGivesQuestFindDreamsleepers;
            parameters.ActionsOnDialog.AddQuestToAssign (QuestId.PA1_FindDreamSleepers);
            parameters.ActionsOnDialog.AddItemToGive (ActorId.DreamCandidateList);
            parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            parameters.HighlightOnStart = true;
            parameters.DisableHighlightOnDialog = true;
        }
    }
}
