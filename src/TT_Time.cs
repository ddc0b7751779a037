/*
 * Keeps a game-wide time scale separate from Unity's own, with a scaled delta time and an
 * accumulated scaled clock. ScaledTime is integrated lazily. Each read, and each scale change,
 * first adds the real time elapsed since the last update multiplied by the current scale.
 * ChangeTime animates the scale on the scene coroutine runner and cancels any change already
 * running. Every step of that change broadcasts the new scale.
 */
using System.Collections;
using Lornevel;

public static class TT_Time
{
  public static readonly string TimeScaleUpdatedMessage = "timeScaleUpdated";

  public static float Scale
  {
    get { return _scale; }
    set
    {
      // Must run before _scale changes so elapsed time is credited at the old scale: 2 s at scale
      // 1, then a switch to 0.5, adds 2 rather than 1.
      UpdateScaledTime();
      _scale = value;
      Messenger.Broadcast(TimeScaleUpdatedMessage, new TT_TimescaleUpdatedArgs { newTimescale = _scale });
    }
  }

  public static float DeltaTime
  {
    get { return UnityEngine.Time.deltaTime * _scale; }
  }

  public static float ScaledTime
  {
    get
    {
      UpdateScaledTime();
      return _scaledTime;
    }
  }

  private static void UpdateScaledTime()
  {
    _scaledTime += (UnityEngine.Time.time - _lastTimeThatTimeScaleWasUpdated) * Scale;
    _lastTimeThatTimeScaleWasUpdated = UnityEngine.Time.time;
  }

  private static UnityEngine.Coroutine _changeRoutine;

  private static float _scale = 1f;
  private static float _scaledTime;
  private static float _lastTimeThatTimeScaleWasUpdated;
  private static float _wantedTime = 1f;

  public static void ChangeTime(float to, float duration)
  {
    // A repeated request for the same target is ignored, so a running change is not restarted.
    if (_wantedTime != to)
    {
      _wantedTime = to;

      if (_changeRoutine != null)
      {
        SceneCoroutineRunner.Instance.StopCoroutine(_changeRoutine);
      }

      _changeRoutine = SceneCoroutineRunner.Instance.StartCoroutine(DoChangeTime(to, duration));
    }
  }

  private static IEnumerator DoChangeTime(float to, float duration)
  {
    var t = 0f;
    var from = Scale;
    // With a duration of zero the loop is skipped and the target scale is applied at once.
    while (t < duration)
    {
      // Linear interpolation: going from 1 to 0.5 over 2 s gives 0.75 at t = 1.
      Scale = from - (from - to) * (t / duration);

      t += UnityEngine.Time.deltaTime;
      yield return null;
    }
    // Sets the exact target, because t usually overshoots the duration rather than landing on it.
    Scale = to;
    _changeRoutine = null;
  }
}

public class TT_TimescaleUpdatedArgs
{
  public float newTimescale;
}
