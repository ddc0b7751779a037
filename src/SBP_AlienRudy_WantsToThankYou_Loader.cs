/*
 * Places Alien Rudy at AlienRudySpawn with parameters that open PA4_AlienRudyThanksYou on click
 * and highlight him until that dialog, and readies the EndAct4 loader once that dialog is
 * finished.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBP_AlienRudy_WantsToThankYou_Loader : StoryBehaviourLoader {
    protected override string NextStoryStateLoader {
        get { return "SBP_AlienRudy_EndAct4_Loader"; }
    }

    public override bool IsReadyForNextBehaviour {
        get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA4_AlienRudyThanksYou); }
    }

    public override void SetActiveStoryState() {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
        Actor.State.SpawnPoint = "AlienRudySpawn";
        DefaultStoryBehaviourParameters sbParams = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        // The dialog set here is the same one IsReadyForNextBehaviour tests.
        sbParams.OnClickDialog = DialogNames.PA4_AlienRudyThanksYou;
        sbParams.HighlightOnStart       = true;
        sbParams.DisableHighlightOnDialog = true;
        sbParams.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }
}
