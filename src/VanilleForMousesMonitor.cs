using Lornevel;
using Lornevel.Story;
using UnityEngine;
using Messenger = Lornevel.Messenger;

/// <summary>
/// Schedules the vanilla cuddle reward at Hendel when the Arcadia scene gets loaded while the quest is active
/// </summary>
public class VanilleForMousesMonitor : QuestMonitor
{
	private static readonly string ArcadiaHendelName = "Arcadia_Hendel";
	/// <summary>
	/// The slot index at Hendel where the vanilla cuddle reward is scheduled.
	/// </summary>
	private static readonly int VanilleIndex = 3;

	public override bool IsCompleted => GameController.Story.QuestMan.IsCompleted(QuestId.DA4_VanilleForMouses);

	private void OnSceneLoaded(string scene)
	{
		if (!scene.Equals(GlobalNames.ArcadiaSceneName))
		{
			return;
		}

		// Rewards are scheduled only while the quest is assigned and not yet completed.
		if (!GameController.Story.QuestMan.IsAssigned(QuestId.DA4_VanilleForMouses) || GameController.Story.QuestMan.IsCompleted(QuestId.DA4_VanilleForMouses))
		{
			return;
		}

		//Hendel needs to immediatly know about his new reward
		if (GameObject.Find(ArcadiaHendelName) != null)
		{
			GameObject hendel = GameObject.Find(ArcadiaHendelName);
			ArcadiaHendelBehaviour behaviour = hendel.GetComponent<ArcadiaHendelBehaviour>();
			behaviour.ScheduleRewardAtIndex(ActorId.KnuffelVanille , VanilleIndex);
		}
	}

	/// <summary>
	/// Subscribed in Awake, so scene loads are caught even before the story state has loaded.
	/// </summary>
	private void Awake()
	{
		Messenger.AddListener<string>(Messages.SceneLoaded , OnSceneLoaded);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener<string>(Messages.SceneLoaded , OnSceneLoaded);
	}
}
