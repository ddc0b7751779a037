/*
 * Places Lama at LamaSpawn in Jangwa. While PA2_MakeJangwaCocktailDenzell is not completed, he
 * uses SBP_Lama_GivesApples with the apples dialog; otherwise he has no behaviour. He moves to
 * SBP_Lama_StartAct3_Loader when CurrentAct goes above 2.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_Lama_GivesApples_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Lama_StartAct3_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        // move to next storystateloader as soon as lama is back in jangwa
        get { return GameController.Story.CurrentAct > 2; }
    }

    protected override bool ActiveInStory
    {
        // StillInStory while Cocktail quest is not finished
        get { return !QuestMan.IsCompleted(QuestId.PA2_MakeJangwaCocktailDenzell); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieJangwa;
        Actor.State.SpawnPoint = "LamaSpawn";
        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters p = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            p.OnClickDialog = DialogNames.PA2_LamaGivesApples;
            // Lama is highlighted only until the apples dialog has been finished once, and
            // DisableHighlightOnDialog also turns the highlight off when the dialog runs.
            p.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA2_LamaGivesApples);
            p.DisableHighlightOnDialog = true;
            p.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
            // Names the subclass so a dialog reaching node 10 or 16 hands out the apples through
            // its AfterDialogActions.
            Actor.State.CurrentBehaviour = "SBP_Lama_GivesApples";
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
    #endregion
}
