/*
 * Keeps Kosmon at KosmonSpawn in the school, waiting for the fingerprinted letter. He is set up to
 * take it only after Lycia's fingerprint dialog is finished and the letter is in the backpack;
 * otherwise he has no behaviour. He stays in this loader until CurrentAct goes above 2.
 */
using Lornevel.Story;
using UnityEngine;

public class SBP_Kosmon_WaitingForLetterWithFingerPrints_Loader : StoryBehaviourLoader
{
    #region overwried properties and members
    protected override string NextStoryStateLoader
    {
        get { return "SBP_Kosmon_StartAct3_Loader"; }
    }

    public override bool IsReadyForNextBehaviour
    {
        // move to next storystateloader as soon as kosmon is back at school
        get { return GameController.Story.CurrentAct > 2; }
    }

    protected override bool ActiveInStory
    {
        // Both conditions must hold. For example, the dialog finished but the letter no longer in
        // the backpack gives false.
        get { return GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA2_LyciaUseIconFingerprints) &&
                     GameController.Story.BackPack.ContainsActorByObjectId(ActorId.LetterWithFingerprints); }
    }

    public override void SetActiveStoryState()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
        Actor.State.SpawnPoint = "KosmonSpawn";
        if (ActiveInStory)
        {
            DefaultStoryBehaviourParameters p = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
            p.UseIconItem = ActorId.LetterWithFingerprints;
            p.OnClickDialog = DialogNames.PA2_KosmononClickThreateningLetters;
            p.OnItemDialog = DialogNames.PA2_KosmonUseIconThreateningLetters;
            // Using the letter removes it from the backpack, so ActiveInStory reads false
            // afterwards.
            p.ActionsOnItem.AddItemToRemove(ActorId.LetterWithFingerprints);
            p.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        }
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }
    #endregion
}
