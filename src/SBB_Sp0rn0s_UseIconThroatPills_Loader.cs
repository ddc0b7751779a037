/*
 * Loader for the stage where Sp0rn0s waits for throat pills, reusing the SittingSick behaviour
 * with default parameters. A click still plays the mission dialog, now without a highlight. Using
 * the ThroatPills item plays the use-icon dialog, gives TinkleLine, removes the pills, completes
 * the DeliveredPills condition and forces a loader check.
 */
using UnityEngine;
using UnityEngine.Timeline;
using Lornevel;
using Lornevel.Story;

public class SBB_Sp0rn0s_UseIconThroatPills_Loader : StoryBehaviourLoader {
    
    protected override bool ActiveInStory {
        get { return true; }
    }
    
    public override bool IsReadyForNextBehaviour {
        // Completing the quest through that item action is what makes this loader ready to move on
        // to the SickIdle loader.
        get { return (GameController.Story.QuestMan.IsCompleted(QuestId.BA1_GetThroatPills)); }
    }
    
    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "SpeurneusSickSpawn";

        DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        param.HighlightOnStart = false;
            
        param.OnClickDialog = DialogNames.BA1_SpeurneusGeeftMissie;

        param.ForceLoaderOnItem = true;
        param.UseIconItem = ActorId.ThroatPills;
            
        param.OnItemDialog = DialogNames.BA1_SpeurneusUseIconKeelpastilles;
        param.ActionsOnItem.AddItemToGive(ActorId.TinkleLine);
        param.ActionsOnItem.AddItemToRemove(ActorId.ThroatPills);
        param.ActionsOnItem.SetConditionsToComplete(QuestId.BA1_GetThroatPills,
            new string[] {
                QuestConditions.BA1_GetThroatPills.DeliveredPills
            }
        );
        
		Actor.State.CurrentBehaviour = "SBB_Sp0rn0s_SittingSick";
    }
    
    public override void SetNextStoryState() {
        Actor.State.Loader = "SBB_Sp0rn0s_SickIdle_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
