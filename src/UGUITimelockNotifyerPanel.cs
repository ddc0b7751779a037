/*
 * HUD badge for the active timelock. It stays hidden until a TimelockUpdated message reports days
 * left. It then shows the count, a singular or plural label, the reminder text and a sandglass
 * icon, and moves the slider and its fill bar. A TimelockActivated message loads the reminder
 * audio and plays it through the HUD panel. Start subscribes and requests a data update; OnDestroy
 * unsubscribes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;

public class UGUITimelockNotifyerPanel : MonoBehaviour
{
  private static readonly string daysLocaKey = "timelockHUD_days_label";
  private static readonly string dayLocaKey = "timelockHUD_day_label";

  public List<Vector2> sliderPositions;
  public List<Sprite> sandglassImages;
  public RectTransform slider;
  public Text daysLeft;
  public RectTransform fill;
  public Text reminderText;
  public Text daysLabel;
  public Image icon;

  private int _sliderPosition;
  private CanvasGroup _canvasGroup;

  private void Start()
  {
    _canvasGroup = GetComponent<CanvasGroup>();
    SetCanvasInteractable(false);
    // Position 1 is the same slider position as seven days left.
    SetSliderPosition(1);
    Messenger.AddListener(Messages.TimelockUpdated, UpdateVisibility);
    Messenger.AddListener(Messages.TimelockActivated, OnTimelockActivated);
    MonoSingleton<TimelockManager>.Instance.UpdateTimelockData();
  }

  private void UpdateVisibility()
  {
    var timelocks = MonoSingleton<TimelockManager>.Instance;
    var days = timelocks.DaysLeft;
    if (days > 0)
    {
      // Fewer days move the slider further: 7 days give position 1 and 1 day gives position 7, so
      // sliderPositions needs an entry for each index used.
      SetSliderPosition(8 - days);
      SetCanvasInteractable(true);
      daysLeft.text = days.ToString();
      daysLabel.text = TextLocalization.Get(days == 1 ? dayLocaKey : daysLocaKey);
      reminderText.text = TextLocalization.Get(timelocks.GetReminderKey(timelocks.ActiveTimelockId));
      // A sprite is only set if one exists for the day. With 3 days, index 2 needs at least 3
      // sprites.
      if (sandglassImages.Count > timelocks.DaysLeft - 1)
      {
        icon.sprite = sandglassImages[timelocks.DaysLeft - 1];
      }
    }
    else
    {
      SetCanvasInteractable(false);
    }
  }

  private void OnTimelockActivated()
  {
    var timelocks = MonoSingleton<TimelockManager>.Instance;
    var reminderKey = timelocks.GetReminderKey(timelocks.ActiveTimelockId);
    StartCoroutine(PlayTimelockAudio(reminderKey));
  }

  private IEnumerator PlayTimelockAudio(string audioName)
  {
    var timelocks = MonoSingleton<TimelockManager>.Instance;
    timelocks.LoadAudio();
    while (!timelocks.IsAudioLoaded)
    {
      yield return null;
    }

    var clip = timelocks.GetTimelockAudio(audioName);
    var hud = MonoSingleton<UIController>.Instance.GetPanel("HUDPanel").GetComponent<UGUIHUDController>();
    hud.PlayAudio(clip, true);
  }

  private void SetCanvasInteractable(bool interactable)
  {
    // Alpha, interaction and raycasts change together so a hidden badge takes no clicks.
    _canvasGroup.alpha = interactable ? 1 : 0;
    _canvasGroup.interactable = interactable;
    _canvasGroup.blocksRaycasts = interactable;
  }

  public void SetSliderPosition(int position)
  {
    _sliderPosition = position;
    slider.anchoredPosition = sliderPositions[_sliderPosition];
    // The fill width is the distance from the first slider position to the current one; its height
    // stays at 7.
    fill.sizeDelta = new Vector2(sliderPositions[_sliderPosition].x - sliderPositions[0].x, 7f);
  }

  private void OnDestroy()
  {
    Messenger.RemoveListener(Messages.TimelockUpdated, UpdateVisibility);
    Messenger.RemoveListener(Messages.TimelockActivated, OnTimelockActivated);
  }
}
