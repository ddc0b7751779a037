/*
 * Loader for Sp0rn0s's sick introduction in the office scene, driven by default behaviour
 * parameters. It is always active and highlights the actor until the mission dialog plays. That
 * dialog assigns the throat pills quest and forces a loader check, and the assignment is what
 * makes the loader ready to hand over to the throat pills use-icon loader.
 */
using Lornevel;
using Lornevel.Story;

public class SBB_Sp0rn0s_SickIntro_Loader : StoryBehaviourLoader {
    
    protected override bool ActiveInStory {
        get { return true; }
    }
    
    public override bool IsReadyForNextBehaviour {
        get { return (GameController.Story.QuestMan.IsAssigned(QuestId.BA1_GetThroatPills)); }
    }
    
    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "SpeurneusSickSpawn";

        DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        param.HighlightOnStart = true;
        param.DisableHighlightOnDialog = true;

        param.OnClickDialog = DialogNames.BA1_SpeurneusGeeftMissie;
        param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        param.ActionsOnDialog.AddQuestToAssign(QuestId.BA1_GetThroatPills);

        Actor.State.CurrentBehaviour = "SBB_Sp0rn0s_SittingSick";
    }
    
    public override void SetNextStoryState() {
        Actor.State.Loader = "SBB_Sp0rn0s_UseIconThroatPills_Loader";
        StateSaveRequest.SaveState(Actor.State);
    }
}
