/*
 * Madame Q's mission-giving behaviour. Until the binoculars-mission dialog is finished, a click
 * starts her current dialog. When that dialog ends, the binoculars go into the backpack and two
 * monkey quests are assigned. The corridor behaviour is switched and a quest nav icon is added to
 * the lake scene. All of these are added to the dialog's save request. After the mission dialog is
 * finished, clicks get a rotating oneliner instead.
 */
using UnityEngine;
using Lornevel;

public class SBD_MadameQ_DierieMission : StoryBehaviour
{
	private string dialogName;
	/// <summary>
	/// Counts clicks after the mission. Only the exact value 10 fires the "NPC" action, so it fires
	/// once per behaviour instance.
	/// </summary>
	private int nbTimesBothered = 0;
		
    private readonly OnelinerCollection afterMissionOneliners = new OnelinerCollection(
		new[] {	"oneliner_MadameQ_DontPostpone", "oneliner_MadameQ_LetsGetOnWithIt", "oneliner_MadameQ_ToWork", 
				"oneliner_MadameQ_QMode", "oneliner_MadameQ_GetToIt", "oneliner_MadameQ_GetToIt2"});
	
	protected override void DoInit()
	{
		dialogName = Actor.CurrentDialog;
		Actor.Highlighted = true;
	}
	
	protected override void OnClickInRange()
	{
		if(GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA1M1_VoederVerrekijkerMissie))
		{
			// Stops any oneliner already playing, so rapid clicks do not overlap speech.
			StopOneliners();
			StartCoroutine(SpeakOneliner(afterMissionOneliners.NextSentence, 1f));
			nbTimesBothered++;

			if(nbTimesBothered == 10) Actions.PressedButtonAction("NPC");
		}
		else
		{
			// A listener is added on each click that starts the dialog. It is removed only when a
			// dialog with the matching name ends.
			Messenger.AddListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
			GameController.Story.StartDialog(dialogName);
		}
	}
	
	void OnDialogEnded(Lornevel.Story.DialogMessageArgs args)
	{
		if(args.dialog != dialogName) return;

		Messenger.RemoveListener<Lornevel.Story.DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);

		GameController.Story.ActorMan.FindActorByObjectId(Lornevel.Story.ActorId.Binoculars).AddToBackPack(args.ssr, Lornevel.Story.AddToBackpackAcquireOption.WhenNew);

		QuestManager questMan = GameController.Story.QuestMan;
		questMan.AssignQuest(QuestId.DA1_FeedMonkeys, args.ssr);
		questMan.AssignQuest(QuestId.DA1_FindMonkeyRecipe, args.ssr);
		
		Lornevel.Story.SceneStateManager sceneMan = GameController.Story.SceneStateMan;
		
		SceneState stateCorridor = sceneMan.GetSceneState(GlobalNames.CorridorSceneName);
		stateCorridor.CurrentBehaviour = "SBD_Corridor_OpenDierie";
		// Each changed scene state goes into the same save request as the actor, so all of them
		// are saved together with the dialog's outcome.
		args.ssr.Add(stateCorridor, false);
		
		SceneState stateLake = sceneMan.GetSceneState(GlobalNames.DierieAct1SceneName);
		stateLake.AddQuestNavIcon(QuestId.DA1_FeedMonkeys, QuestNavInfo.QuestIconType.QuestTarget, "navpoint1");
		args.ssr.Add(stateLake, false);

		Actor.Highlighted = false;
		Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
		args.ssr.Add(Actor.State, false);
		
		Actions.PressedButtonAction("ReceivedBinoculars");
	}
}
