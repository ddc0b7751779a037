/*
 * Shows queued HUD messages one at a time. Update takes the oldest queued message once none is
 * showing and the player exists, and a coroutine then fills in the text and icon. It slides the
 * panel up, plays the optional sound and voice clips, waits, slides the panel back down and clears
 * currentMessage so the next message can start. Both clips play through one AudioSource that is
 * created on first use. Its volume follows either the voice volume or the sound-effects volume,
 * and the object registers with SoundEffectsManager in Awake and unregisters in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lornevel;
using Lornevel.UI;

public class UGUIHUDPopup : MonoBehaviour, ISoundEffect
{
  /// <summary>
  /// Has no initializer, so it is 0: the panel slides between -130 and 0.
  /// </summary>
  private static readonly float UpAncheredPos;
  private static readonly float DisplayTimeOut = 5f;
  private static readonly float SlideTime = 1f;
  private static readonly float DownAncheredPos = -130f;

  public Text popupText;
  public Image popupIcon;
  public UGUIAtlas iconAtlas;

  private UGUIPopupMessage currentMessage;
  private bool isPlayingVoice;
  private AudioSource _source;

  private readonly List<UGUIPopupMessage> messageQueue = new List<UGUIPopupMessage>();

  /// <summary>
  /// Added to this object the first time it is needed, so every clip shares one source.
  /// </summary>
  private AudioSource Source
  {
    get
    {
      if (_source == null)
      {
        _source = gameObject.AddComponent<AudioSource>();
      }
      return _source;
    }
  }

  private void Awake()
  {
    MonoSingleton<SoundEffectsManager>.Instance.RegisterSoundEffect(this);
  }

  private void OnDestroy()
  {
    // The manager instance is checked first because it can be null during teardown.
    if (MonoSingleton<SoundEffectsManager>.Instance != null)
    {
      MonoSingleton<SoundEffectsManager>.Instance.UnregisterSoundEffect(this);
    }
  }

  private void Update()
  {
    // One message at a time: nothing starts while currentMessage is set, or before a player
    // exists.
    if (messageQueue.Count <= 0 || currentMessage != null || !MonoSingleton<GameController>.Instance.HasPlayer)
    {
      return;
    }

    // Queue order is first in, first out.
    currentMessage = messageQueue[0];
    messageQueue.RemoveAt(0);
    StartCoroutine(ShowCurrentMessage());
  }

  public void Hide()
  {
    // Stopping the coroutine and clearing currentMessage lets Update start the next queued message
    // on a later frame. The anchored position is left wherever the slide was.
    StopAllCoroutines();
    Source.Stop();
    GetComponent<CanvasGroup>().alpha = 0f;
    currentMessage = null;
  }

  public void AddToQueue(UGUIPopupMessage message)
  {
    messageQueue.Add(message);
  }

  private IEnumerator ShowCurrentMessage()
  {
    popupText.text = currentMessage.text;
    if (string.IsNullOrEmpty(currentMessage.icon))
    {
      popupIcon.gameObject.SetActive(false);
    }
    else
    {
      popupIcon.gameObject.SetActive(true);
      popupIcon.sprite = iconAtlas.GetSprite(currentMessage.icon);
    }

    var canvasGroup = GetComponent<CanvasGroup>();
    canvasGroup.alpha = 1f;

    var rect = GetComponent<RectTransform>();
    Vector3 pos = rect.anchoredPosition;

    var tweenStart = Time.time;
    // Mathf.Lerp clamps t to 1, so with SlideTime 1 the loop ends after about one second. For
    // example, at 0.5 s the panel is at y = -65.
    while (pos.y < UpAncheredPos)
    {
      pos.y = Mathf.Lerp(DownAncheredPos, UpAncheredPos, (Time.time - tweenStart) / SlideTime);
      rect.anchoredPosition = pos;
      yield return null;
    }

    if (currentMessage.audio != null)
    {
      PlayAudio(currentMessage.audio, false);
      // The sound clip plays fully before the voice clip starts.
      yield return new WaitForSeconds(currentMessage.audio.length);
    }

    if (currentMessage.textAudio != null)
    {
      // The voice clip is not waited on, so the 5 second display time runs while it plays.
      PlayAudio(currentMessage.textAudio, true);
    }

    yield return new WaitForSeconds(DisplayTimeOut);

    tweenStart = Time.time;
    while (pos.y > DownAncheredPos)
    {
      pos.y = Mathf.Lerp(UpAncheredPos, DownAncheredPos, (Time.time - tweenStart) / SlideTime);
      rect.anchoredPosition = pos;
      yield return null;
    }

    canvasGroup.alpha = 0f;
    currentMessage = null;
  }

  private void PlayAudio(AudioClip clip, bool voice)
  {
    // Set before SyncWithGameVolume so that the matching volume setting is picked.
    isPlayingVoice = voice;
    Source.Stop();
    SyncWithGameVolume();
    Source.clip = clip;
    Source.Play();
  }

  public void SyncWithGameVolume()
  {
    Source.volume = isPlayingVoice
      ? MonoSingleton<GameController>.Instance.VoicesVolume
      : MonoSingleton<SoundEffectsManager>.Instance.Volume;
  }
}
