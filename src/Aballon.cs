/*
 * Shows one of three balloon objects, picked at random, in step with an Animator loop.
 * AballonBalloonAnimationState calls StartBalloonAnimSync by message when its state is entered and
 * whenever the state's normalized time passes a whole number. Each call cancels the running
 * toggle, hides the current balloon and starts a new cycle: the new balloon appears after 2.12
 * seconds with the deflate sound and hides 7.5 seconds later. Sound volume is the source's
 * starting volume scaled by the game's effects volume.
 */
using System.Collections;
using Lornevel;
using UnityEngine;

public class Aballon : MonoBehaviour, ISoundEffect
{
    public static readonly string AnimSyncMethodName = "StartBalloonAnimSync";
    private static readonly float ShowBalloonDelay = 2.12F;
    private static readonly float HideBalloonDelay = 7.5f;

    public GameObject[] balloons = new GameObject[3];
    public AudioSource balloonSource;
    public AudioClip balloonDeflate;
    private int currentBalloon;
    private float _originalBalloonVolume;
    private void Awake()
    {
        // Also chosen here so the first sync call has a valid balloon to hide; the integer Range
        // excludes 3, giving 0 to 2 for the three slots.
        currentBalloon = Random.Range(0, 3);
        _originalBalloonVolume = balloonSource.volume;
        SyncWithGameVolume();
    }

    public void StartBalloonAnimSync()
    {
        // Cancels a pending toggle so two cycles never overlap when the animation loops early.
        StopAllCoroutines();
        balloons[currentBalloon].SetActive(false);
        StartCoroutine(DoToggleBalloon());
    }

    private IEnumerator DoToggleBalloon()
    {
        currentBalloon = Random.Range(0, 3);

        yield return new WaitForSeconds(ShowBalloonDelay);

        balloons[currentBalloon].SetActive(true);
        balloonSource.clip = balloonDeflate;
        balloonSource.Play();

        yield return new WaitForSeconds(HideBalloonDelay);

        balloons[currentBalloon].SetActive(false);
    }

    public void SyncWithGameVolume()
    {
        balloonSource.volume = _originalBalloonVolume * MonoSingleton<GameController>.Instance.SoundEffectsMan.Volume;
    }
}

public class AballonBalloonAnimationState : StateMachineBehaviour
{
    private int loopCount = 0;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        loopCount = 0;
        animator.SendMessage(Aballon.AnimSyncMethodName, SendMessageOptions.DontRequireReceiver);
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // The integer part counts completed loops, e.g. normalizedTime 2.3 gives 2; a change from
        // the stored count means a new loop began.
        int currentLoopCount = (int)stateInfo.normalizedTime;

        if (currentLoopCount == loopCount)
            return;

        loopCount = currentLoopCount;
        animator.SendMessage(Aballon.AnimSyncMethodName, SendMessageOptions.DontRequireReceiver);
    }
}
