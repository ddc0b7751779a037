/*
 * Shows the outcome of the panda gamble and stops further clicks on the cage once the gamble quest
 * is completed. It listens for quest completion from Awake but looks up the scene objects only
 * after the story state has loaded. Start covers a quest that was already completed, and
 * sceneObjectsReady keeps the message handler from using objects that have not been found yet.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Lornevel;
using Lornevel.Story;
using Lornevel.Loca;

public class SBDAct3PandaGambleResultBehaviour : MonoBehaviour {

	private static readonly string clickHereName = "ClickHere";
	private static readonly string clickHereScreenName = "Screen_ClickHere";
	private static readonly string pandaCageName = "PandaCage";
	/// <summary>
	/// This is the key of the player-state object that holds the result; the two names below are
	/// keys inside it.
	/// </summary>
	private static readonly string pandaGambleObjectName = "babyvote";
	private static readonly string pandaGambleColorName = "color";
	private static readonly string pandaGambleIsMaleName = "ismale";
	
	private GameObject clickHere;
	private GameObject clickHereScreen;
	private GameObject cage;
	private bool sceneObjectsReady;
	
	public GameObject resultTextParent;
	public Text genderText;
	public Text colorText;
	
	// Use this for initialization
	void Awake ()
	{
		// The listener is added in Awake and removed in OnDestroy, so it stays registered even
		// while the object is inactive.
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	void OnDestroy ()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
	}

	IEnumerator Start ()
	{
		while(!GameController.Story.IsStoryStateLoaded)
		{
			yield return null;
		}
		clickHere = GameObject.Find(clickHereName);
		clickHereScreen = GameObject.Find(clickHereScreenName);
		cage = GameObject.Find(pandaCageName);
		sceneObjectsReady = true;
		
		// show result at start if quest was completed before
		if(GameController.Story.QuestMan.IsCompleted(QuestId.DA3_PandaGamble))
		{
			ShowResult ();
		}
	}
	
	void OnQuestCompleted(QuestMessageArgs args)
	{
		if(args.quest.Id == (int)QuestId.DA3_PandaGamble)
		{
			// Before the scene objects are found, Start shows the result: the quest is already
			// completed when this message goes out.
			if(!sceneObjectsReady)
			{
				return;
			}
			ShowResult ();
		}
	}
	
	void ShowResult()
	{
		resultTextParent.SetActive (true);
		
		// set Color and Gender text fields
		PlayerState playerState = GameController.Story.PlayerState;
		JSONObject votes = playerState.GetObject (pandaGambleObjectName);
		// If either key is missing the labels keep their previous text, but the result panel is
		// still shown and the cage is still disabled below.
		if (votes.ContainsKey (pandaGambleColorName) && votes.ContainsKey (pandaGambleIsMaleName))
		{
			// get color and gender
			string color = votes.GetString(pandaGambleColorName);
			bool isMale = votes.GetBoolean(pandaGambleIsMaleName);
			
			// set labels
			genderText.text = string.Format ("{0}: {1}", TextLocalization.Get ("gender"), TextLocalization.Get( isMale ? "pandagambleboy" : "pandagamblegirl"));
			colorText.text = string.Format ("{0}: {1}", TextLocalization.Get ("color"), TextLocalization.Get(color));
		}
		
		// disable click on cage
		clickHere.SetActive (false);
		clickHereScreen.SetActive (false);
		// Only a BoxCollider on the cage object itself is disabled; colliders of other types or on
		// children stay active.
		Collider colliderOnCage = cage.GetComponent<BoxCollider>();
		colliderOnCage.enabled = false;
	}
}
