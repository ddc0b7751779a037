using UnityEngine;

/// <summary>
/// Controller for a displayed item, with audio and exit handling.
/// </summary>
public interface IDisplayItemController
{
  void PlayAudio(AudioClip clip, bool voice);
  void StopAudio();
  void OnExitClicked();
  bool CloseOnEsc { get; set; }
  GameObject DisplayItemAnchor { get; set; }
}
