/*
 * Keeps the actor in Jismondi. While the fetch-father quest is incomplete, it stands at its spawn,
 * highlighted, with a dialog that completes the fetched-father condition and then forces the
 * loader. After that it moves to the cannon spawn with no behaviour. It hands over to the sleeping
 * loader once the gatekeeper's static WentToSleep flag is set, and re-initializes the actor when
 * the gatekeeper's fell-asleep message arrives.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_ZebraLuc_OnHisOwn_Loader : StoryBehaviourLoader
{
	protected override string NextStoryStateLoader { get { return "SBP_ZebraLuc_Sleeping_Loader"; } }
	public override bool IsReadyForNextBehaviour { get { return SBP_BearMassis_Gatekeeper.WentToSleep; } }
	protected override bool ActiveInStory { get { return !QuestMan.IsCompleted(QuestId.PA4_FetchFatherLukeSkywalker); } }

	public override void SetActiveStoryState()
	{
		Actor.State.CurrentScene = GlobalNames.PlanetapieJismondi;
		// The spawn depends on the quest, so completing it through the dialog moves the actor on
		// the forced loader pass.
		if (ActiveInStory)
		{
			Actor.State.SpawnPoint = "ZebraLucSpawn";
			DefaultStoryBehaviourParameters par = ApplyBehaviourParameters<DefaultStoryBehaviourParameters>();

			par.OnClickDialog = DialogNames.PA4_ZebraLucIsOnHisOwn;
			par.HighlightOnStart = true;
			par.DisableHighlightOnDialog = true;
			par.EvaluationMethodOnDialog = ActorEvaluationMethod.ForceLoader;
			par.ActionsOnDialog.SetConditionToComplete(QuestId.PA4_FetchFatherLukeSkywalker, QuestConditions.PA4_FetchFatherLukeSkywalker.FetchedFather);
		}
		else
		{
			Actor.State.SpawnPoint = "ZebraLucCorrectInCannonSpawn";
			Actor.State.CurrentBehaviour = string.Empty;
		}
	}

	void Awake()
	{
		Messenger.AddListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener(SBP_BearMassis_Gatekeeper.FellAsleepMessage, OnFellAsleep);
	}

	/// <summary>
	/// Runs the actor's full initialization at the moment of the message instead of waiting for a
	/// later evaluation.
	/// </summary>
	private void OnFellAsleep()
	{
		Actor.ForceInitialize();
	}
}
