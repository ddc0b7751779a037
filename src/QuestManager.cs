/*
 * Loads the profile's quest list, keeps it by id, and creates one GameObject per quest whose name
 * matches a type called Name plus Monitor. Init requests the data and subscribes to quest
 * messages. The response callback fills the dictionary, builds the monitors under a persistent
 * parent, and starts coroutines that load audio clips and quest images from asset bundles.
 * GetMarkers asks each monitor for its givers and targets to build map icons, and Unload removes
 * the listeners and destroys the monitor parent.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using Lornevel.Networking;
using UnityEngine;

public class QuestManager
{	
	/// <summary>
	/// Keyed by quest id; it stays empty until OnQuestsReceived succeeds, which is what IsLoaded
	/// checks.
	/// </summary>
	private Dictionary<int, Quest> quests = new Dictionary<int, Quest>();
	private GameObject questMonitorParent;

	private GameObject QuestMonitorParent
	{
		get
		{
			// Unity's bool test on a GameObject is false for a destroyed object, so an access
			// after Unload creates a new parent.
			if(!questMonitorParent) {
				questMonitorParent = new GameObject("_QuestMonitors");
				// Keeps the monitors alive across scene loads.
				UnityEngine.Object.DontDestroyOnLoad(questMonitorParent);
			}
			return questMonitorParent;
		}
	}

	/// <summary>
	/// Set from quest messages; while null, LastActiveQuest falls back to the active quest with the
	/// highest Order.
	/// </summary>
	private Quest lastTouchedQuest = null;
	private IEnumerable<Quest> ActiveQuests { get { return quests.Values.Where(q => q.Assigned && !q.Completed); } }

	public IEnumerable<Quest> Quests
	{
		get
		{
			return quests.Values;
		}
	}

	public Quest GetQuest(QuestId quest)
	{
		return GetQuest((int)quest);
	}
	
	public Quest GetQuest(int id)
	{
		if(quests.ContainsKey(id)) {
			return quests[id];
		}
		return null;
	}
	
	public int ActiveQuestCount
	{
		get
		{
			return ActiveQuests.Count();
		}
	}
	
	public bool IsLoaded
	{
		get
		{
			return quests.Count > 0;
		}
	}

	public int NrCompletedConditions(QuestId quest)
	{
		// Requires a loaded quest: GetQuest returns null for an unknown id, and the property
		// access then throws.
		return GetQuest(quest).NbCompletedConditions;
	}

	public int NrUnfinishedConditions(QuestId quest)
	{
		var q = GetQuest(quest);
		return q.NbConditions - q.NbCompletedConditions;
	}
	
	public bool IsCompleted(QuestId quest)
	{
		var q = GetQuest(quest);
		if(q == null) {
			Debug.LogError(string.Format("This quest does not exist: {0}", quest));
			return false;
		}
		return q.Completed;
	}
	
	public bool IsCompleted(IEnumerable<QuestId> questsToCheck)
	{
		// Starts true, so an empty sequence counts as completed. A missing quest is logged and
		// counts as not completed, but the loop continues so that every missing id is logged.
		bool isCompleted = true;
		foreach(var questToChecktQuestId in questsToCheck)
		{
			Quest q = GetQuest(questToChecktQuestId);
			if(q == null) {
				Debug.LogError(string.Format("This quest does not exist: {0}", questToChecktQuestId));
				isCompleted = false;
				continue;
			}
			if(!q.Completed) {
				isCompleted = false;
			}
		}
		return isCompleted;
	}
	
	public bool IsAssigned(QuestId quest)
	{
		// Like NrCompletedConditions, this needs the quest to be loaded.
		return GetQuest(quest).Assigned;
	}
	
	public bool IsActive(QuestId quest)
	{
		var q = GetQuest(quest);
		if(q == null) {
			Debug.LogError(string.Format("This quest does not exist: {0}", quest));
			return false;
		}
		return q.IsActive;
	}

	public Quest LastActiveQuest
	{
		get
		{
			// On equal Order the later quest wins: with Orders 3, 5, 5 the pick goes 3 to the
			// first 5, then to the second 5. The result is cached until a quest message replaces
			// it.
			if((lastTouchedQuest == null) && (ActiveQuestCount > 0)) {
				lastTouchedQuest = ActiveQuests.Aggregate((q1, q2) => q1.Order > q2.Order ? q1 : q2);
			}
			return lastTouchedQuest;
		}
		set
		{
			lastTouchedQuest = value;
		}
	}

	/// <summary>
	/// Asset names are built from these prefixes plus an index of 0 or 1.
	/// </summary>
	public static readonly string PurchaseHintQuestionPrefix = "oneliner_System_HintPayKwetons";
	private static readonly string MissionWordPrefix = "oneliner_System_MissionWord";
	private static readonly string SuccessWordPrefix = "oneliner_System_SuccesWord";

	public AudioClip[] buyHintsClips;
	public AudioClip[] missionWordClips;
	public AudioClip[] successWordClips;

	private string AudioBundleUrl { get { return string.Format("{0}/audiobundles/general.assetbundle", TextLocalization.CurrentLanguage); } }
	public string ImageBundleUrl { get { return string.Format("assetbundles/questimages_{0}.assetbundle", GameController.Instance.CurrentStoryName.ToLower()); } }

	public void Init()
	{
		// Quests arrive asynchronously in OnQuestsReceived; until then the dictionary is empty and
		// lookups behave as they do for unknown ids.
		ProfileMan.Instance.GetData("child/quests", OnQuestsReceived);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
	}

	private void OnQuestUpdated(QuestMessageArgs args)
	{
		// Any assigned, updated or completed quest becomes LastActiveQuest, even one that has just
		// completed.
		LastActiveQuest = args.quest;
	}

	public void Unload()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		UnityEngine.Object.Destroy(questMonitorParent);
	}

	private void OnQuestsReceived(ProfileRequestData data)
	{
		// On error nothing is loaded, so IsLoaded stays false and no monitors exist.
		if(data.Error != ProfileErrors.None) {
			Debug.LogError(data.Error.ToString());
			return;
		}

		int toplevelGrade = GameController.Story.StoryGrade;
		quests = data.JSON.GetArray("array")
			.Where(q => { // Only load quests available for this grade, and only if they are enabled
				// grademask is a bit set where bit 0 means grade 1: at grade 3 the test mask is
				// 1<<2 = 4, so a mask of 6 passes and 3 fails.
				return ((int)q.Obj.GetNumber("grademask") & (1 << (toplevelGrade-1))) != 0 && q.Obj.GetNumber("enabled") == 1;
			})
			.Select(q => {
				return new Quest(q.Obj );
			})
			.ToDictionary(q => q.Id, q => q); 

		foreach(var q in quests.Values)
		{
			// Create GameObject and bind QuestMonitor if applicable
			string monitorTypeName = string.Format("{0}Monitor", q.Name);
			// A bare type name is resolved only in the calling assembly or mscorlib, so a monitor
			// class has to live there without a namespace; quests with no such type get no
			// GameObject.
			Type monitorType = Type.GetType(monitorTypeName);
			if(monitorType == null) {
				continue;
			}
			// Named after the quest, which is how GetMarkers finds it again.
			GameObject monitorGo = new GameObject(q.Name);
			QuestMonitor monitor = monitorGo.AddComponent(monitorType) as QuestMonitor;
			if(monitor!= null) {
				monitor.Initialize(q);
			}else{
				// The GameObject is still created and parented even when the type is not a
				// QuestMonitor.
				Debug.LogFormat("{0} does not implement QuestMonitor; Omitted...", monitorTypeName);
			}
			monitorGo.transform.parent = QuestMonitorParent.transform;
			monitorGo.transform.ResetLocal();
		}

		GameController.Instance.StartCoroutine(LoadAudio());
		GameController.Instance.StartCoroutine(LoadImages());
	}

	private IEnumerator LoadAudio()
	{
		// Only polls each frame without starting the load; if the bundle never loads, the
		// coroutine never ends.
		while(!AssetBundleManager.Instance.IsLoaded(AudioBundleUrl)) {
			yield return null;
		}
		AssetBundle bundle = AssetBundleManager.Instance.GetAssetBundle(AudioBundleUrl);
		if(bundle == null) {
			Debug.LogErrorFormat("Failed to load general bundle for {0}, {1} from {2}", TextLocalization.CurrentLanguage, GameController.Instance.CurrentStoryName, AudioBundleUrl);
			yield break;
		}

		// Loads the clips with suffixes 0 and 1, in order.
		buyHintsClips = Enumerable.Range(0,2).Select(i => (AudioClip)bundle.LoadAsset(QuestManager.PurchaseHintQuestionPrefix + i, typeof(AudioClip))).ToArray();
		// Each of the two slots picks suffix 0 or 1 at random, because the int overload of
		// Random.Range excludes its maximum, so both slots can hold the same clip.
		missionWordClips = Enumerable.Range(0,2).Select(i => (AudioClip)bundle.LoadAsset(MissionWordPrefix + UnityEngine.Random.Range(0,2), typeof(AudioClip))).ToArray();
		successWordClips = Enumerable.Range(0,2).Select(i => (AudioClip)bundle.LoadAsset(SuccessWordPrefix + UnityEngine.Random.Range(0,2), typeof(AudioClip))).ToArray();
	}

	private IEnumerator LoadImages()
	{
		while(!AssetBundleManager.Instance.IsLoaded(ImageBundleUrl)) {
			yield return null;
		}

		AssetBundle bundle = AssetBundleManager.Instance.GetAssetBundle(ImageBundleUrl);
		if(bundle == null) {
			Debug.LogError(string.Format("Failed to load quest image bundle for {0}", GameController.Instance.CurrentStoryName));
			yield break;
		}

		foreach(var q in quests.Values) {
			AssetBundleRequest request = bundle.LoadAssetAsync<Texture2D>(string.Format("quest_{0}", q.Name));
			// Images load one after another; a quest without a matching asset keeps a null Image.
			yield return request;
			q.Image = request.asset as Texture2D;
		}
		AssetBundleManager.Instance.Unload(ImageBundleUrl, false);
	}

	public void AssignQuest(QuestId quest, StateSaveRequest ssr, string [] conditions = null)
	{
		// Indexing throws KeyNotFoundException for a quest that was not loaded for this grade; the
		// same holds for the two methods below.
		quests[(int)quest].Assign(ssr, conditions);
	}

	public void CompleteCondition(QuestId quest, string condition, StateSaveRequest ssr)
	{
		quests[(int)quest].CompleteCondition(condition, ssr);
	}
	
	public void CompleteConditions(QuestId quest, string [] conditions, StateSaveRequest ssr)
	{
		quests[(int)quest].CompleteConditions(conditions, ssr);
	}

	public Dictionary<ActorId, QuestNavInfo.QuestIconType> GetMarkers()
	{
		// A giver icon overwrites a target icon for the same actor, but a target never replaces a
		// giver, so the giver icon wins whatever the quest order.
		var dict = new Dictionary<ActorId, QuestNavInfo.QuestIconType>();

		foreach(var quest in quests.Values) { 
			if(quest.Completed) {
				continue;
			}

			GameObject questGo = QuestMonitorParent.FindChild(quest.Name);
			if(questGo == null) {
				continue;
			}
			
			// The string lookup has to match the monitor type name that OnQuestsReceived added.
			QuestMonitor monitor = questGo.GetComponent(string.Format("{0}Monitor", quest.Name)) as QuestMonitor;
			if(monitor == null) {
				continue;
			}

			// Assigned quests contribute their targets; unassigned quests contribute givers only
			// while IsAssignable is true.
			if(quest.Assigned) {
				foreach(ActorId targetId in monitor.Targets) {
					if(!dict.ContainsKey(targetId)) {
						dict.Add(targetId, QuestNavInfo.QuestIconType.QuestTarget);
					}
				}
			}else if(monitor.IsAssignable) {
				foreach(ActorId giverId in monitor.Givers) {
					if(dict.ContainsKey(giverId)) {
						dict[giverId] = QuestNavInfo.QuestIconType.QuestGiver;
					}else{
						dict.Add(giverId, QuestNavInfo.QuestIconType.QuestGiver);
					}
				}
			}
		}
		return dict;
	}
}
