/*
 * Places the actor in the Kosmon office scene, with a click opening the
 * PA5_SpybondTalksDesignFirestarter dialog and ForceLoader applied on that dialog. The next loader
 * is SBP_Spybond_FirestarterConstructionBusy_Loader. Unlike the other loaders here that set an
 * OnClickDialog, it leaves DisableHighlightOnDialog unset, so the highlight depends only on
 * HighlightOnStart.
 */
using Lornevel.Story;
using UnityEngine;

/// <summary>
/// Highlight stays on until the design dialog finishes; the handoff waits on that dialog too.
/// </summary>
public class SBP_Spybond_TalksFirestarter_Loader : StoryBehaviourLoader
{
    public override bool IsReadyForNextBehaviour { get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA5_SpybondTalksDesignFirestarter); } }
    protected override string NextStoryStateLoader { get { return "SBP_Spybond_FirestarterConstructionBusy_Loader"; } }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
        Actor.State.SpawnPoint = "SpybondNavigatiaTalksFirestarterSpawn";

        var parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        parameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA5_SpybondTalksDesignFirestarter);
        parameters.OnClickDialog = DialogNames.PA5_SpybondTalksDesignFirestarter;
        parameters.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
    }
}
