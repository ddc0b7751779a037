/*
 * Drives the level two tutorial from two messenger events. Awake subscribes the handlers. The
 * battle start queues the goal, speurneus intro and character switch hints in that order, and the
 * first time-thief-hacked message queues one hint at the time thief token. Every message has a
 * 5-second duration and an Inspector-assigned target and voice clip, and goes through the
 * inherited QueueTutorialMessage. OnDestroy removes both subscriptions.
 */
using Lornevel;
using UnityEngine;

public sealed class TT_LevelTwoTutorial : TT_Tutorial
{
  /// <summary>
  /// Arrow targets set in the Inspector; speurneusIcon serves both the intro hint and the switch
  /// hint.
  /// </summary>
  [Header("References for positions")]
  public Transform playerIcon;
  public Transform speurneusIcon;
  public Transform timeThiefToken;

  [Header("Audio Clips")]
  public AudioClip goalVo;
  public AudioClip speurneusVo;
  public AudioClip characterSwitchVo;
  public AudioClip beingAimedAtVo;
  public AudioClip companionDownVo;
  public AudioClip timeThiefHackedVo;
  public AudioClip beingFrozenVo;

  protected override void Awake()
  {
    // Keeps the TT_Tutorial Awake set-up ahead of the subscriptions.
    base.Awake();
    Messenger.AddListener(TT_Messages.TimeThiefBattleStartGame, OnGameStart);
    // OnTimethiefHacked drops this subscription itself, unlike the start listener, which stays
    // until OnDestroy.
    Messenger.AddListener(TT_Messages.TimethiefHackedMessage, OnTimethiefHacked);
  }

  /// <summary>
  /// Three hints queued in order: goal, character intro, then switch instruction.
  /// </summary>
  private void OnGameStart()
  {
    QueueGoalMessage();
    QueueSpeurneusMessage();
    QueueCharacterSwitchMessage();
  }

  private void QueueGoalMessage()
  {
    QueueTutorialMessage(new TT_Tutorial_Message
    {
      Message = "timethiefbattle_goal_2",
      Duration = 5f,
      Arrow = new TT_Tutorial_Arrow
      {
        DistanceToKeep = TT_TutorialArrowRenderer.DistanceTokens,
        To = timeThiefToken
      },
      Position = TT_TutorialPosition.Center,
      Voice = goalVo
    });
  }

  private void QueueSpeurneusMessage()
  {
    QueueTutorialMessage(new TT_Tutorial_Message
    {
      Message = "timethiefbattle_spornos_intro",
      Duration = 5f,
      Arrow = new TT_Tutorial_Arrow
      {
        DistanceToKeep = TT_TutorialArrowRenderer.DistanceCharacters,
        To = speurneusIcon
      },
      Position = TT_TutorialPosition.Top,
      Voice = speurneusVo
    });
  }

  /// <summary>
  /// Reuses the intro's target, distance and Top position, so both hints point at the same icon
  /// from the same spot.
  /// </summary>
  private void QueueCharacterSwitchMessage()
  {
    QueueTutorialMessage(new TT_Tutorial_Message
    {
      Message = "timethiefbattle_character_instruction",
      Duration = 5f,
      Arrow = new TT_Tutorial_Arrow
      {
        DistanceToKeep = TT_TutorialArrowRenderer.DistanceCharacters,
        To = speurneusIcon
      },
      Position = TT_TutorialPosition.Top,
      Voice = characterSwitchVo
    });
  }

  /// <summary>
  /// Plays only once: the handler removes itself after the first hacked time thief.
  /// </summary>
  private void OnTimethiefHacked()
  {
    QueueTutorialMessage(new TT_Tutorial_Message
      {
        Message = "timethiefbattle_timethief_down",
        Duration = 5f,
        Arrow = new TT_Tutorial_Arrow
        {
          DistanceToKeep = TT_TutorialArrowRenderer.DistanceTokens,
          To = timeThiefToken
        },
        Position = TT_TutorialPosition.Center,
        Voice = timeThiefHackedVo
      });
    // Removal comes after queuing, so the first message still gets its hint; later hacked messages
    // find no handler.
    Messenger.RemoveListener(TT_Messages.TimethiefHackedMessage, OnTimethiefHacked);
  }

  private void OnBeingAimedAt()
  {
  }

  private void OnBeingFrozen()
  {
  }

  private void OnDestroy()
  {
    // Removing a listener already removed after the first hack is also done here.
    Messenger.RemoveListener(TT_Messages.TimeThiefBattleStartGame, OnGameStart);
    Messenger.RemoveListener(TT_Messages.TimethiefHackedMessage, OnTimethiefHacked);
  }
}
