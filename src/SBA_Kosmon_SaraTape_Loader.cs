/*
 * Loader for Kosmon while the audio tape quest is open. Until that quest is completed he scrolls
 * with a tape dialog, highlighted until it is first finished. After that he idles with no
 * behaviour. He is ready for the visit loader once the visit quest is assigned. Two quest
 * listeners force a loader check as soon as either relevant change happens, without waiting for
 * another trigger.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBA_Kosmon_SaraTape_Loader : StoryBehaviourLoader
{
	public SBA_Kosmon_SaraTape_Loader ()
	{
	}

	override protected bool ActiveInStory {
		get {
			return !QuestMan.IsCompleted (QuestId.AA1_ListenAudioTapeKosmonMQ);
		}
	}

	public override bool IsReadyForNextBehaviour {
		get {
			return QuestMan.IsAssigned (QuestId.AA1_VisitSpeurneus);
		}
	}

	public override void SetActiveStoryState ()
	{
		Actor.State.CurrentScene = GlobalNames.KosmonOfficeSceneName;
		if (ActiveInStory) {
			Actor.State.SpawnPoint = "KosmonNavigatiaScrollingSpawn";
			DefaultStoryBehaviourParameters param = ApplyBehaviourParameters<DefaultStoryBehaviourParameters> ();
			param.OnClickDialog = DialogNames.AA1_KosmonOnClickAudiotapeSaraTimeThermos;
			param.HighlightOnStart = !GameController.Story.DialogMan.IsDialogFinished (DialogNames.AA1_KosmonOnClickAudiotapeSaraTimeThermos);
			param.DisableHighlightOnDialog = true;
		} else 	{
			Actor.State.SpawnPoint = "KosmonNavigatiaIdleSpawn";
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}

	override protected string NextStoryStateLoader {
		get {
			return typeof(SBA_Kosmon_VisitSpeurneus_Loader).ToString ();
		}
	}

	/// <summary>
	/// Both listeners are added in Awake and removed in OnDestroy, so they live only as long as
	/// this component.
	/// </summary>
	void Awake ()
	{
		Messenger.AddListener<QuestMessageArgs> (Messages.QuestCompleted, OnQuestCompleted);
		Messenger.AddListener<QuestMessageArgs> (Messages.QuestAssigned, OnQuestAssigned);
	}

	void OnDestroy ()
	{
		Messenger.RemoveListener<QuestMessageArgs> (Messages.QuestCompleted, OnQuestCompleted);
		Messenger.RemoveListener<QuestMessageArgs> (Messages.QuestAssigned, OnQuestAssigned);
	}

	/// <summary>
	/// Completion of the tape quest flips ActiveInStory to false. The forced check moves him to the
	/// idle spawn.
	/// </summary>
	void OnQuestCompleted (QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.AA1_ListenAudioTapeKosmonMQ) {
			Actor.ForceLoaderCheck ();
		}
	}

	/// <summary>
	/// Assignment of the visit quest makes IsReadyForNextBehaviour true. The forced check lets the
	/// loader advance.
	/// </summary>
	void OnQuestAssigned (QuestMessageArgs args)
	{
		if (args.quest.Id == (int)QuestId.AA1_VisitSpeurneus) {
			Actor.ForceLoaderCheck ();
		}
	}
}
