/*
 * Lets the player pick a colour and a gender in a gamble panel and saves the pick. Open restores
 * any earlier choice from the player state and shows the weeks left on the timelock. Each click
 * stores one half of the choice and calls CheckForSave. That method saves only once both halves
 * are set, completes the quest condition in the same save, clears the quest icons and tells the
 * PandaCage object to show its result.
 */
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.UI;
using Lornevel.UI;


public class UGUIPandaGamble : UGUIBasePanelController
{
	public Text timeLeftToVote;

	
	private static readonly string pandaGambleObjectName = "babyvote";
	private static readonly string pandaGambleColorName = "color";
	private static readonly string pandaGambleIsMaleName = "ismale";
	private static readonly string leftToVoteFrontKey = "pandagamblelockfront";
	
	private static readonly string leftToVoteBackKey = "pandagamblelockback";

	private string chosenColor = null;
	/// <summary>
	/// Nullable so that a choice not yet made can be told apart from false.
	/// </summary>
	private bool? chosenMale = null;

	private void Open()
	{
		// load previous choice
		PlayerState playerState = GameController.Story.PlayerState;
		if (playerState != null && playerState.HasValue(pandaGambleObjectName)) {
			JSONObject pandaGamble = playerState.GetObject(pandaGambleObjectName);
			chosenColor = pandaGamble.GetString(pandaGambleColorName);
			chosenMale = pandaGamble.GetBoolean(pandaGambleIsMaleName);
		}

		// set time left
		int weeksLeft;
		bool dlcTimelock = MonoSingleton<TimelockManager>.Instance.GetWeeksLeft(TimeLockId.DA3_DragonBaby, out weeksLeft);
		// The label is hidden unless the timelock is active and at least one week remains. Its
		// text is still built either way, from the front text, the week count and the back text.
		timeLeftToVote.gameObject.SetActive(dlcTimelock && weeksLeft > 0);
		timeLeftToVote.text = string.Format("{0}{1}{2}", TextLocalization.Get(leftToVoteFrontKey),
			weeksLeft, TextLocalization.Get(leftToVoteBackKey));
	}

	public void OnColorButtonClicked(string color)
	{
		chosenColor = color;
		CheckForSave();
	}

	public void OnGenderBoxClicked(bool isboy)
	{
		chosenMale = isboy;
		CheckForSave();
	}

	private void CheckForSave()
	{
		// check if we have a valid choice
		if (string.IsNullOrEmpty(chosenColor) || !chosenMale.HasValue) {
			return;
		}
		
		QuestManager questMan = GameController.Story.QuestMan;
		SceneState act3Scene = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct3SceneName);

		// save choice to storystate
		StateSaveRequest saveRequest = new StateSaveRequest();
		GameController.Story.PlayerState.SetObject(pandaGambleObjectName, new JSONObject
		{
			{pandaGambleColorName, chosenColor},
			{pandaGambleIsMaleName, chosenMale}
		});
		saveRequest.Add(GameController.Story.PlayerState, false);

		// execute quest condition
		questMan.CompleteCondition(QuestId.DA3_PandaGamble, QuestConditions.DA3_PandaGamble.GambledPanda, saveRequest);

		// execute save
		saveRequest.Execute ();

		// remove quest icons
		if (!questMan.IsCompleted(QuestId.DA3_PandaGamble)) {
			if (act3Scene.HasQuestNavIcon(QuestId.DA3_PandaGamble, QuestNavInfo.QuestIconType.QuestGiver)) {
				act3Scene.RemoveQuestNavIcon(QuestId.DA3_PandaGamble, QuestNavInfo.QuestIconType.QuestGiver, "navpoint23");
			}
			if (act3Scene.HasQuestNavIcon(QuestId.DA3_PandaGamble, QuestNavInfo.QuestIconType.QuestTarget)) {
				act3Scene.RemoveQuestNavIcon(QuestId.DA3_PandaGamble, QuestNavInfo.QuestIconType.QuestTarget, "navpoint26");
			}
		}

		// communicate to panda cage to show result
		GameObject pandaCagePrefab = GameObject.Find("PandaCage");
		// DontRequireReceiver keeps the broadcast from logging an error when no child has a
		// ShowResult method.
		pandaCagePrefab.BroadcastMessage("ShowResult", SendMessageOptions.DontRequireReceiver);
	 }
}
