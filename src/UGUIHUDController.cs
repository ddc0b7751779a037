/*
 * Drives the in-game HUD. A table maps each HUD mode to the widgets it shows, and game messages
 * feed popup notifications, button bounces and the item-acquire display. Awake builds the table,
 * subscribes the handlers (OnDestroy removes the same set) and starts a coroutine on
 * GameController that waits for a profile before loading two quest voice clips from a per-language
 * asset bundle. Widget visibility is recomputed when SetMode changes the config or when Update
 * sees the player appear or disappear. Acquired items are queued and shown one at a time in a
 * DisplayItemPanel, with each panel's exit callback moving on to the next item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Lornevel;
using Lornevel.UI;
using Lornevel.Story;
using Lornevel.Loca;
using Lornevel.Networking;

/// <summary>
/// Controls which HUD items are displayed depending on current HUD mode.
/// Retrieves and handles messages from the game, and displays popup notifications.
/// </summary>

public class UGUIHUDController : UGUIBasePanelController
{
	#region Editor Assignments/Properties
	public AudioClip achievementSound;
	public AudioClip questGetSound;

    public Button continueButton;
    public Button backPackButton;
    public Button mapButton;
	public Button timelockButton;

    public EventTrigger exitOnlyButton;
	public EventTrigger settingsButton;
	public EventTrigger unequipButton;

	public UGUIHUDCoins coins;
	public UGUIHUDPopup popup;
	public UGUIHUDQuestlogButton questlogButton;
	public UGUIHUDSecretiaCoins secretiaCoins;
	public UGUIHUDCharge charge;
	public UGUIHUDTouchControls joystick;

	/// <summary>
	/// The All entry is the full set that ToggleHudItems walks, so a widget left out of All is
	/// never toggled by any mode.
	/// </summary>
	private Dictionary<HudMode, List<MonoBehaviour>> modeItems;
	#endregion

	#region Private Properties
	public Vector2 JoystickMovement { get { return joystick == null ? Vector2.zero : joystick.MoveDirection; } }
	public bool JoystickJump { get { return joystick == null ? false : joystick.jump; } }

	/// <summary>
	/// The path starts with the current language value, so each language loads its own bundle.
	/// </summary>
	private static string AudioBundleUrl { get { return string.Format("{0}/audiobundles/general.assetbundle", TextLocalization.CurrentLanguage); } }

	private bool hasPlayer;
	private AudioClip questUnlockVoice;
	private AudioClip questCompleteVoice;
	/// <summary>
	/// Starts in Normal with no exit handler, so the exit button does nothing until SetMode
	/// supplies one.
	/// </summary>
	private HudConfig _currentConfig = new HudConfig { Mode = HudMode.Normal };
	/// <summary>
	/// Holds the names of elements that are mid-bounce. Because it is keyed by name, two objects
	/// that share a name cannot bounce at the same time.
	/// </summary>
	private List<string> animatingElements = new List<string>();
	/// <summary>
	/// Holds pending acquisitions in arrival order. The flag below is true while a
	/// ShowNextAcquiredQueueItem chain is running, so new items are only appended and do not start
	/// a second chain.
	/// </summary>
	private List<ItemAquiredMessageArgs> itemAcquiredQueue = new List<ItemAquiredMessageArgs>();
	private bool processingAcquiredQueue = false;
	#endregion
	#region Constants
	private static readonly string QuestUnlockedMessageId = "questGet";
	private static readonly string QuestCompletedMessageId = "questComplete";
	private static readonly float buttonBounceTime = 1f;
	private static readonly float buttonBounceStartScale = 0.75f;
	#endregion

	#region Init
	protected override void Awake()
	{
		base.Awake();

		modeItems = new Dictionary<HudMode, List<MonoBehaviour>> {
			{ HudMode.All, new List<MonoBehaviour> { questlogButton, backPackButton, mapButton, settingsButton, secretiaCoins, exitOnlyButton, coins, charge, unequipButton, joystick, timelockButton } },
			{ HudMode.Normal, new List<MonoBehaviour> { questlogButton, backPackButton, mapButton, settingsButton, coins, joystick, timelockButton } },
			{ HudMode.Maze, new List<MonoBehaviour> { backPackButton, mapButton, settingsButton, secretiaCoins, joystick, timelockButton } },
			{ HudMode.Equipped, new List<MonoBehaviour> { backPackButton, mapButton, questlogButton, settingsButton, unequipButton, joystick, timelockButton } },
			{ HudMode.Exitable, new List<MonoBehaviour> { questlogButton, backPackButton, settingsButton, exitOnlyButton, coins, joystick, timelockButton } },
			{ HudMode.Darkroom, new List<MonoBehaviour> { questlogButton, backPackButton, settingsButton, exitOnlyButton, charge, timelockButton } },
			{ HudMode.ExitOnly, new List<MonoBehaviour> { exitOnlyButton } },
			{ HudMode.DragItemWithBackPack, new List<MonoBehaviour> { backPackButton, settingsButton, exitOnlyButton, coins, timelockButton } },
			{ HudMode.DragItemWithBackPackAndFlashlight, new List<MonoBehaviour> { backPackButton, settingsButton, exitOnlyButton, coins, charge, timelockButton } },
		};

		Messenger.AddListener(Messages.BackPackChanged, OnBackPackChanged);
		Messenger.AddListener<string>(Messages.NewAchievement, OnNewAchievement);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUnlocked);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.AddListener<ItemAquiredMessageArgs>(Messages.ItemAcquired, OnItemAcquired);
		Messenger.AddListener(Messages.PreGameReset, PreGameReset);

		// Continue stays hidden until AskToContinue. ToggleHudItems then applies the default
		// Normal mode.
		continueButton.gameObject.SetActive(false);
		ToggleHudItems();
		// Start coroutine to wait until profile exists before loading voices
		MonoSingleton<GameController>.Instance.StartCoroutine(LoadQuestVoice());
	}
	protected override void OnDestroy() { 
		base.OnDestroy(); 
		
		Messenger.RemoveListener(Messages.BackPackChanged, OnBackPackChanged);
		Messenger.RemoveListener<string>(Messages.NewAchievement, OnNewAchievement);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUnlocked);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
		Messenger.RemoveListener<ItemAquiredMessageArgs>(Messages.ItemAcquired, OnItemAcquired);
		Messenger.RemoveListener(Messages.PreGameReset, PreGameReset);
	}

	private void PreGameReset() 
	{
		SetMode(new HudConfig { Mode = HudMode.Normal });
	}

	/// <summary>
	/// Clears leftover popup and coin-delta state each time the HUD becomes visible, and refreshes
	/// the quest counter.
	/// </summary>
	private void OnEnable()
	{
		popup.Hide();
		questlogButton.UpdateCounter();
		coins.HideTransactionAnim();
	}

	/// <summary>
	/// Deactivating the HUD also stops any count-up coroutine running on the coin label, so the
	/// label is snapped to the profile total here.
	/// </summary>
	private void OnDisable()
	{
		if (ProfileMan.HasProfile)
			coins.SetCoinsLabel(MonoSingleton<ProfileMan>.Instance.Profile.NbCoins);
	}

	/// <summary>
	/// Runs on GameController, so disabling this HUD does not stop it.
	/// </summary>
	private IEnumerator LoadQuestVoice()
	{
        // This is done here because we need to wait until we have a profile.
		while (!ProfileMan.HasProfile) { yield return null; }
		string url = AudioBundleUrl;
		// Yielding the started coroutine waits for the download to finish before IsLoaded is
		// checked.
		yield return MonoSingleton<GameController>.Instance.StartCoroutine(MonoSingleton<AssetBundleManager>.Instance.DownloadAssetBundle(url));

		if (!MonoSingleton<AssetBundleManager>.Instance.IsLoaded(url)) {
			Debug.LogWarningFormat("Failed to download {0}", url);
			yield break;
		}

		AssetBundle b = MonoSingleton<AssetBundleManager>.Instance.GetAssetBundle(url);

		if (b == null) {
			Debug.LogError("Unable to load general audiobundle containing quest audio", gameObject);
			yield break;
		}

		AssetBundleRequest request = b.LoadAssetAsync<AudioClip>("questComplete");
		yield return request;

		AudioClip clip = request.asset as AudioClip;
		// Waits until the clip's audio data has loaded, not just the asset request, so the stored
		// clip is ready to play.
		while (clip.loadState != AudioDataLoadState.Loaded) { yield return null; }
		questCompleteVoice = clip;


		request = b.LoadAssetAsync<AudioClip>("questGet");
		yield return request;

		clip = request.asset as AudioClip;
		while (clip.loadState != AudioDataLoadState.Loaded) { yield return null; }
		questUnlockVoice = clip;

		// DO NOT UNLOAD PERMANENTLY AS THIS DELETES THE AUDIOCLIP AS WELL
		MonoSingleton<AssetBundleManager>.Instance.Unload(url, false);
	}
	#endregion
	#region Display Helpers
	/// <summary>
	/// Entering Maze resets the secretia coin counter to 0 before visibility is recomputed.
	/// </summary>
	public void SetMode(HudConfig config)
	{
		_currentConfig = config;
		if (_currentConfig.Mode == HudMode.Maze)
			secretiaCoins.SetSecretiaCoins(0);
		
		ToggleHudItems();
	}

	public HudConfig GetCurrentConfig() { return _currentConfig; }

	private void ToggleHudItems() { ToggleHudItems(MonoSingleton<GameController>.Instance.HasPlayer); }
	/// <summary>
	/// A widget is shown only when there is a player and the current mode's list contains it. For
	/// example, in ExitOnly every widget except exitOnlyButton is hidden. A mode with no entry in
	/// the table makes the indexer throw KeyNotFoundException.
	/// </summary>
	private void ToggleHudItems(bool toActive)
	{
		if (modeItems != null) {
			foreach (MonoBehaviour hudItem in modeItems[HudMode.All])
			if(hudItem != null)
				hudItem.gameObject.SetActive(toActive && modeItems[_currentConfig.Mode].Contains(hudItem));
		}
	}

	/// <summary>
	/// Returns at once if the element is already bouncing. Otherwise it waits until the HUD is
	/// active, tweens the element from 75% of its scale back to full size with an elastic ease over
	/// one second, and then clears the busy mark.
	/// </summary>
	private IEnumerator AnimateButtonBounce(GameObject element)
	{
		if (animatingElements.Contains(element.name))
			yield break;

		animatingElements.Add(element.name);
		while (!gameObject.activeInHierarchy) { yield return null; }
		iTween.ScaleFrom(element, iTween.Hash(
			iTweenX.scale, element.transform.localScale * buttonBounceStartScale,
			iTweenX.islocal, true,
			iTweenX.time, buttonBounceTime,
			iTweenX.easeType, iTween.EaseType.easeOutElastic));

		yield return new WaitForSeconds(buttonBounceTime);
		animatingElements.Remove(element.name);
	}
	#endregion
	#region Input Handling/Testing
	/// <summary>
	/// Polls the player flag and re-toggles widgets only when it changes, for example when the
	/// player spawns or is removed.
	/// </summary>
	private void Update()
	{
		if (hasPlayer == MonoSingleton<GameController>.Instance.HasPlayer)
			return;

		hasPlayer = MonoSingleton<GameController>.Instance.HasPlayer;
		ToggleHudItems(hasPlayer);
	}

	public void AskToContinue()
	{
		continueButton.gameObject.SetActive(true);
	}

	/// <summary>
	/// Forwards to the charge widget, which needs a call every frame for its empty-charge pulse to
	/// animate.
	/// </summary>
	public void SetCharge(float current, int max) { charge.SetCharge(current, max); }

	public void OpenPanel(string panelName) { MonoSingleton<UIController>.Instance.OpenPanel(panelName); }
	public void OnContinueClicked() { continueButton.gameObject.SetActive(false); }
	public void OnUnequipClicked() { MonoSingleton<GameController>.Instance.PlayerController.UnequipAllItems(); }
	public void OnExitButtonClicked() { if(_currentConfig.ExitHandler != null) _currentConfig.ExitHandler(); }
	#endregion
	#region Handlers
	// When new item is put into backpack, bounce backpack button
	private void OnBackPackChanged() {
		// While the HUD is inactive, backpack changes go unanimated.
		if(gameObject.activeInHierarchy)
			StartCoroutine(AnimateButtonBounce(backPackButton.gameObject));
	}

	// When unlocked, add new achievment to popup notifications
	private void OnNewAchievement(string achievementId) { MonoSingleton<GameController>.Instance.StartCoroutine(QueueAchievement(achievementId)); }
	/// <summary>
	/// Runs on GameController and waits for the achievement's audio to load before queueing, so the
	/// popup receives the loaded clip.
	/// </summary>
	private IEnumerator QueueAchievement(string achievementId)
	{
		Achievement achievement = MonoSingleton<ProfileMan>.Instance.Profile.GetAchievement(achievementId);
		yield return MonoSingleton<GameController>.Instance.StartCoroutine(achievement.LoadAudio());
		popup.AddToQueue(new UGUIPopupMessage { text = achievement.UnlockedDescription, audio = achievementSound, textAudio = achievement.UnlockedAudio, icon = achievement.Icon });
	}

	// When new quest unlocked, add notification to popup queue, bounce button 
	private void OnQuestUnlocked(QuestMessageArgs questArgs) {
		questlogButton.UpdateCounter();
		// The voice clip stays null until LoadQuestVoice finishes, so popups queued earlier carry
		// no voice.
		popup.AddToQueue(new UGUIPopupMessage {
			text = TextLocalization.Get(QuestUnlockedMessageId),
			audio = questGetSound,
			textAudio = questUnlockVoice,
			icon = QuestUnlockedMessageId
		});

		if(gameObject.activeInHierarchy)
			StartCoroutine(AnimateButtonBounce(questlogButton.gameObject));
	}

	// When quest updated, bounce button
	private void OnQuestUpdated(QuestMessageArgs questArgs) {
		if(gameObject.activeInHierarchy)
			StartCoroutine(AnimateButtonBounce(questlogButton.gameObject));
	}

	// When quest completed, add new notification to popup queue
	private void OnQuestCompleted(QuestMessageArgs questArgs) {
		questlogButton.UpdateCounter();
		popup.AddToQueue(new UGUIPopupMessage {
			text = TextLocalization.Get(QuestCompletedMessageId),
			audio = achievementSound,
			textAudio = questCompleteVoice,
			icon = QuestCompletedMessageId
		});
	}
		
	// Item has been acquired by user.
    // If there's more than 1 item being acquired, it'll be added to the acquired queue.
    private void OnItemAcquired(ItemAquiredMessageArgs acquiredParameters)
    {
        // Only the first item starts a chain; later items wait in the list until
        // FinishAcquireEffect takes them.
        itemAcquiredQueue.Add(acquiredParameters);
        if(processingAcquiredQueue == false)
        {
            processingAcquiredQueue = true;
            MonoSingleton<GameController>.Instance.StartCoroutine(ShowNextAcquiredQueueItem());
        }
    }

    /// <summary>
    /// Waits until the HUD is active and a player exists, takes the head of the queue, waits for
    /// the actor's instance, and then opens DisplayItemPanel with the acquire data. If there is no
    /// acquire prefab or the panel does not open, it finishes at once; otherwise
    /// OnAcquireEffectDone runs when the panel exits.
    /// </summary>
    private IEnumerator ShowNextAcquiredQueueItem()
    {
        //wait until we are actually back in game
        while (!gameObject.activeInHierarchy || !MonoSingleton<GameController>.Instance.HasPlayer)
        {
        yield return null;
        }
        var nextItemToShow = itemAcquiredQueue[0];
        itemAcquiredQueue.RemoveAt(0);

        //wait until acquired item has an instantiated game object
        while(nextItemToShow.actor.ActorInstance == null)
        {
            yield return null;
        }
        
        //Show acquired item on player hand
        if (nextItemToShow.actor.Info.acquire.prefab == null || 
            !MonoSingleton<UIController>.Instance.OpenPanel("DisplayItemPanel", nextItemToShow.actor.Info.acquire, OnAcquireEffectDone))
        {
            FinishAcquireEffect();
        }
    }

    private void OnAcquireEffectDone(IPanelController panel)
    {
        FinishAcquireEffect();
    }

    /// <summary>
    /// After the last queued item, the flag is cleared and the backpack bounces once. Otherwise the
    /// next item is shown, so items always appear strictly in arrival order.
    /// </summary>
    private void FinishAcquireEffect()
    {
        if(itemAcquiredQueue.Count <= 0)
        {
            processingAcquiredQueue = false;
            MonoSingleton<GameController>.Instance.StartCoroutine(AnimateButtonBounce(backPackButton.gameObject));
        }
        else
        {
            MonoSingleton<GameController>.Instance.StartCoroutine(ShowNextAcquiredQueueItem());
        }
    }

	public void ButtonAudio(AudioClip audioClip) { MonoSingleton<UIController>.Instance.OneShot(audioClip); }
	#endregion
	#region Helper Classes
	/// <summary>
	/// Mode selects the widget list from the table, and ExitHandler is what the exit button
	/// invokes; it may be null.
	/// </summary>
	public class HudConfig
	{
		public HudMode Mode { get; set; }
		public Action ExitHandler { get; set; }
	}
	#endregion
}
