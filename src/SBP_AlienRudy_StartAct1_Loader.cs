/*
 * Sets AlienRudy's opening Act 1 state at AlienRudySpawn in PlanetapieNdotoKoloni, attaching
 * SBP_AlienRudy_StartAct1 with the introduction dialog until that dialog finishes. Handing over to
 * the crash site loader needs both the finished introduction and a completed FindSara. If only the
 * dialog has finished, the actor stays here with no behaviour.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.Assertions;

public class SBP_AlienRudy_StartAct1_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader
    {
        get { return "SBP_AlienRudy_AtCrashSite_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_AlienRudyIntroduction)
             && QuestMan.IsCompleted(QuestId.PA1_FindSara); }
    }

    protected override bool ActiveInStory
    {
        get
        {
            return !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_AlienRudyIntroduction);
        }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "AlienRudySpawn";
        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters parameters = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            parameters.OnClickDialog = DialogNames.PA1_AlienRudyIntroduction;
            // This branch runs only while the introduction is unfinished, so the value is true
            // whenever it is set here.
            parameters.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA1_AlienRudyIntroduction);
            parameters.DisableHighlightOnDialog = true;
            Actor.State.CurrentBehaviour = "SBP_AlienRudy_StartAct1";
        }
        else
        {
           Actor.State.CurrentBehaviour = string.Empty;
        }
    }
}
