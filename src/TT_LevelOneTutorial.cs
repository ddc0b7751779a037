/*
 * Turns game events into queued hint messages for the level one tutorial. Awake subscribes two
 * handlers to the messenger. The battle start queues the goal hint and then the stone pickup hint.
 * A time thief death queues a hint pointing at the time thief. Every message is built the same
 * way: an Inspector-assigned target and voice clip, a 5-second duration, a screen position and an
 * arrow distance constant, all handed to the inherited QueueTutorialMessage. OnDestroy drops both
 * subscriptions using the same message and handler pairs.
 */
using Lornevel;
using UnityEngine;

/// <summary>
/// Level one hints: each handler queues one voiced message with an arrow at a scene or UI target.
/// </summary>
public sealed class TT_LevelOneTutorial : TT_Tutorial
{
  /// <summary>
  /// Targets the hint arrows point at, set in the Inspector. timeThiefToken is shared by the goal
  /// hint and the hack instruction, and each of those hints uses its own arrow distance.
  /// </summary>
  [Header("References for positions")]
  public Transform playerIcon;
  public Transform timeThiefToken;
  public Transform stone;
  public Transform collectedStone;
  public Transform throwButton;
  public Transform hackButton;
  public Transform timeThief;

  /// <summary>
  /// Voice clips set in the Inspector; a message plays whichever clip it is given as its Voice.
  /// </summary>
  [Header("Audio Clips")]
  public AudioClip goalVo;
  public AudioClip stoneCollectVo;
  public AudioClip chooseStoneTargetVo;
  public AudioClip hackTargetInRangeVo;
  public AudioClip hackInstructionVo;
  public AudioClip companionDownVo;
  public AudioClip beingAimedAtVo;
  public AudioClip timeThiefStillVo;
  public AudioClip stonePickupInstructionVo;

  protected override void Awake()
  {
    // Runs the TT_Tutorial Awake first; an override that skipped this call would also skip the
    // base set-up.
    base.Awake();
    // Subscribing here and removing in OnDestroy ties the handlers to this object's lifetime. Any
    // new AddListener needs a matching RemoveListener with the same message and method.
    Messenger.AddListener(TT_Messages.TimeThiefBattleStartGame, OnGameStart);
    Messenger.AddListener(TT_Messages.TimeThiefDied, OnTimethiefDied);
  }

  /// <summary>
  /// Goal is queued before the pickup hint so they play in that order.
  /// </summary>
  private void OnGameStart()
  {
    QueueGoalMessage();
    QueueStonePickUpInstruction();
  }

  private void QueueGoalMessage()
  {
    // Uses the tokens distance for this token target, while the hack instruction points at the
    // same token with the objects-in-scene distance.
    QueueTutorialMessage(new TT_Tutorial_Message
    {
      Message = "timethiefbattle_goal_1",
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

  private void QueueStonePickUpInstruction()
  {
    QueueTutorialMessage(new TT_Tutorial_Message
    {
      Message = "timethiebattle_stone_pickup_instruction",
      Duration = 5f,
      Arrow = new TT_Tutorial_Arrow
      {
        DistanceToKeep = TT_TutorialArrowRenderer.DistanceObjectsInScene,
        To = stone
      },
      Position = TT_TutorialPosition.Top,
      Voice = stonePickupInstructionVo
    });
  }

  private void OnStoneCollected()
  {
    QueueTutorialMessage(new TT_Tutorial_Message
    {
      Message = "timethiefbattle_stone_collect",
      Duration = 5f,
      Arrow = new TT_Tutorial_Arrow
      {
        DistanceToKeep = TT_TutorialArrowRenderer.DistanceTokens,
        To = collectedStone
      },
      Position = TT_TutorialPosition.Center,
      Voice = stoneCollectVo
    });
  }

  /// <summary>
  /// Points at the throw button with the abilities distance, the same constant the hack-in-range
  /// hint uses for the hack button.
  /// </summary>
  private void OnChooseStoneTarget()
  {
    QueueTutorialMessage(new TT_Tutorial_Message
    {
      Message = "timethiefbattle_stone_throw_instruction",
      Duration = 5f,
      Arrow = new TT_Tutorial_Arrow
      {
        DistanceToKeep = TT_TutorialArrowRenderer.DistanceAbilities,
        To = throwButton
      },
      Position = TT_TutorialPosition.Center,
      Voice = chooseStoneTargetVo
    });
  }

  private void OnHackTargetInRange()
  {
    QueueTutorialMessage(new TT_Tutorial_Message
    {
      Message = "timethiefbattle_hack_in_range",
      Duration = 5f,
      Arrow = new TT_Tutorial_Arrow
      {
        DistanceToKeep = TT_TutorialArrowRenderer.DistanceAbilities,
        To = hackButton
      },
      Position = TT_TutorialPosition.Center,
      Voice = hackTargetInRangeVo
    });
  }

  private void OnChooseHackTarget()
  {
    QueueTutorialMessage(new TT_Tutorial_Message
    {
      Message = "timethiefbattle_hack_instruction",
      Duration = 5f,
      Arrow = new TT_Tutorial_Arrow
      {
        DistanceToKeep = TT_TutorialArrowRenderer.DistanceObjectsInScene,
        To = timeThiefToken
      },
      Position = TT_TutorialPosition.Bottom,
      Voice = hackInstructionVo
    });
  }

  /// <summary>
  /// The only hint in this class aimed at the player icon, using the characters distance and the
  /// top position.
  /// </summary>
  private void OnBeingAimedAt()
  {
    QueueTutorialMessage(new TT_Tutorial_Message
    {
      Message = "timethiefbattle_aimed_at_instruction",
      Duration = 5f,
      Arrow = new TT_Tutorial_Arrow
      {
        DistanceToKeep = TT_TutorialArrowRenderer.DistanceCharacters,
        To = playerIcon
      },
      Position = TT_TutorialPosition.Top,
      Voice = beingAimedAtVo
    });
  }

  /// <summary>
  /// Runs on every TimeThiefDied message, so a hint is queued for each death; nothing removes this
  /// listener before OnDestroy.
  /// </summary>
  private void OnTimethiefDied()
  {
    QueueTutorialMessage(new TT_Tutorial_Message
    {
      Message = "timethiefbattle_timethief_still",
      Duration = 5f,
      Arrow = new TT_Tutorial_Arrow
      {
        DistanceToKeep = TT_TutorialArrowRenderer.DistanceObjectsInScene,
        To = timeThief
      },
      Position = TT_TutorialPosition.Center,
      Voice = timeThiefStillVo
    });
  }

  /// <summary>
  /// Removes listeners for the start and time-thief-died messages so no handler runs on a destroyed
  /// object.
  /// </summary>
  private void OnDestroy()
  {
    Messenger.RemoveListener(TT_Messages.TimeThiefBattleStartGame, OnGameStart);
    Messenger.RemoveListener(TT_Messages.TimeThiefDied, OnTimethiefDied);
  }
}
