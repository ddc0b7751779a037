/*
 * Always-active Alfie state that highlights him; his click dialog gives the player tiny clothes
 * and assigns VA1_MakeClothesNormal. That assignment is what IsReadyForNextBehaviour waits for
 * before handing over to the waiting-for-normal-clothes loader.
 */
using Lornevel.Story;

public class SBV_Alfie_WantsNormalClothesAgain_Loader : StoryBehaviourLoader
{
    static readonly int amountOfTinyClothes = 8;

	protected override bool ActiveInStory
	{
		get { return true; }
	}

	public override bool IsReadyForNextBehaviour
	{
		get { return GameController.Story.QuestMan.IsAssigned(QuestId.VA1_MakeClothesNormal); }
	}

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.VernieSwamp;
		Actor.State.SpawnPoint = "SpawnPointAlfie";

        var param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();
        param.HighlightOnStart = true;
        param.DisableHighlightOnDialog = true;
        param.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
        // One give action is queued per item, so amountOfTinyClothes = 8 hands over eight separate
        // tiny clothes actors.
        for (int i = 0; i < amountOfTinyClothes; i++)
        {
            param.ActionsOnDialog.AddItemToGive(ActorId.TinyClothes);
        }
        param.OnClickDialog = DialogNames.VA1_AlfieGeeftMissieVergroten;
        param.ActionsOnDialog.AddQuestToAssign(QuestId.VA1_MakeClothesNormal);
	}

	public override void SetNextStoryState()
	{
		Actor.State.Loader = "SBV_Alfie_WaitingForNormalClothes_Loader";
		StateSaveRequest.SaveState(Actor.State);
	}
}
