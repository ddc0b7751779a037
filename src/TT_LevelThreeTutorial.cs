/*
 * Third-level tutorial that queues one voiced message once the battle's start-game message
 * arrives. The message sits at the top for five seconds. Its arrow points at the Zola icon and
 * keeps the character gap distance.
 */
using Lornevel;
using UnityEngine;

public sealed class TT_LevelThreeTutorial : TT_Tutorial
{
  [Header("References for positions")]
  public Transform zolaIcon;

  [Header("Audio Clips")]
  public AudioClip elovZolaVo;

  protected override void Awake()
  {
    // Registered before base Awake runs and removed in OnDestroy, so the listener does not outlive
    // this object.
    Lornevel.Messenger.AddListener(TT_Messages.TimeThiefBattleStartGame, OnGameStart);
    base.Awake();
  }

  private void OnDestroy()
  {
    Lornevel.Messenger.RemoveListener(TT_Messages.TimeThiefBattleStartGame, OnGameStart);
  }

  private void OnGameStart()
  {
    QueueElovZolaMessage();
  }

  private void QueueElovZolaMessage()
  {
    QueueTutorialMessage(new TT_Tutorial_Message
    {
      Message = "timethiefbattle_elov_zola_intro",
      Duration = 5f,
      Arrow = new TT_Tutorial_Arrow
      {
        DistanceToKeep = TT_TutorialArrowRenderer.DistanceCharacters,
        To = zolaIcon
      },
      Position = TT_TutorialPosition.Top,
      Voice = elovZolaVo
    });
  }
}
