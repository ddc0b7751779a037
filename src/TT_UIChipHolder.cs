/*
 * Tracks the remaining time thieves, using one child chip per thief and hiding any extra chips.
 * Each hacked message lowers the count and flips the chip at the new count, so chips flip from
 * last to first. When none remain, it stops listening and broadcasts the all-hacked message.
 */
using Lornevel;
using UnityEngine;

public class TT_UIChipHolder : MonoBehaviour
{
  private TT_UIChip[] _chips;
  private int _timethiefCount;
  private int _timethiefsLeft;

  private void Awake()
  {
    _chips = GetComponentsInChildren<TT_UIChip>();
    // Counted once at Awake; thieves created later are not included.
    _timethiefCount = FindObjectsOfType<TT_TimeThief>().Length;

    for (var i = _timethiefCount; i < _chips.Length; i++)
      _chips[i].gameObject.SetActive(false);

    _timethiefsLeft = _timethiefCount;
    Messenger.AddListener(TT_Messages.TimethiefHackedMessage, OnTimeThiefHackedMessage);
  }

  private void OnTimeThiefHackedMessage()
  {
    _timethiefsLeft--;
    _chips[_timethiefsLeft].Flip();

    if (_timethiefsLeft == 0)
    {
      // Removed here so further hacked messages cannot push the count below zero.
      Messenger.RemoveListener(TT_Messages.TimethiefHackedMessage, OnTimeThiefHackedMessage);
      Messenger.Broadcast(TT_Messages.AllTimethiefHackedMessage);
    }
  }

  private void OnDestroy()
  {
    Messenger.RemoveListener(TT_Messages.TimethiefHackedMessage, OnTimeThiefHackedMessage);
  }
}
