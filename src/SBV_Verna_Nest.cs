/*
 * Moves the nest fire between off and fully lit by scaling every fire object and the AlphaGlowing
 * limits with a single factor t from 0 to 1. SetActive either jumps straight to 0 or 1, or runs a
 * timed coroutine. Lighting also shows the bellow rig, waits for its Animation to stop, and then
 * hides it. LerpingState is true while the lighting coroutine runs, so callers can poll it.
 */
using System.Collections;
using UnityEngine;

public class SBV_Verna_Nest : MonoBehaviour
{
    private const float TimeBeforFire = 1;
    private const float LerpTime = 2.5f;
    private const float PostAnimationWaitTime = 0.2f;

    public AnimationCurve fireCurve;
    public GameObject[] fires;
    public AlphaGlowing alphaGlow;
    public GameObject bellowRig;

    /// <summary>
    /// Full-strength glow limits and fire scales are captured in Awake, so SetFire always scales
    /// from these originals. The fires array must be at least as long as it was in Awake.
    /// </summary>
    private float minimumGlow;
    private float maximumGlow;
    private Vector3[] fireScales;

    public bool LerpingState { get; set; }

    private void Awake()
    {
        minimumGlow = alphaGlow.lowerLimit;
        maximumGlow = alphaGlow.upperLimit;

        fireScales = new Vector3[fires.Length];
        for (int i = 0; i < fireScales.Length; i++)
        {
            fireScales[i] = fires[i].transform.localScale;
        }
    }

    public void SetActive(bool active, bool instant)
    {
        // Clearing the flag and hiding the rig together with StopAllCoroutines keeps an
        // interrupted lighting run from leaving LerpingState true or the rig visible.
        LerpingState = false;
        bellowRig.SetActive(false);
        StopAllCoroutines();

        if (active)
        {
            if (instant)
            {
                SetFire(1);
            }
            else
            {
                StartCoroutine(LerpNestOn());
            }
        }
        else
        {
            if (instant)
            {
                SetFire(0);
            }
            else
            {
                StartCoroutine(LerpNestOff());
            }
        }
    }

    private IEnumerator LerpNestOn()
    {
        LerpingState = true;
        bellowRig.SetActive(true);
        SetFire(0);

        yield return new WaitForSeconds(TimeBeforFire);

        //Trigger balg -> Getimed
        //Vuur laten branden
        float time = 0;
        while (time < LerpTime)
        {
            time += Time.deltaTime;

            // Progress is time/LerpTime; for example, 1.25 s gives 0.5, which the curve maps to
            // the fire factor.
            float t = fireCurve.Evaluate(time / LerpTime);
            SetFire(t);

            yield return null;
        }

        //Wachten tot animatie klaar
        Animation anim = bellowRig.GetComponent<Animation>();
        // Waits for the bellow animation to stop even if the fire finished growing first, then
        // pauses briefly before hiding the rig.
        while (anim.isPlaying)
        {
            yield return null;
        }

        yield return new WaitForSeconds(PostAnimationWaitTime);
        bellowRig.SetActive(false);
        LerpingState = false;
    }

    private IEnumerator LerpNestOff()
    {
        float time = 0;
        while (time < LerpTime)
        {
            time += Time.deltaTime;

            // Fading out is linear and uses no curve, so at 1.25 s SetFire gets 0.5. This
            // coroutine never sets LerpingState.
            float t = time / LerpTime;
            SetFire(1 - t);

            yield return null;
        }
    }

    private void SetFire(float t)
    {
        // Glow limits scale from 0 towards their stored values; for example, with t = 0.5 and
        // limits 0.2 and 0.8, they become 0.1 and 0.4.
        float lower = Mathf.Lerp(0, minimumGlow, t);
        float upper = Mathf.Lerp(0, maximumGlow, t);
        alphaGlow.SetLimits(lower, upper);

        for (int i = 0; i < fireScales.Length; i++)
        {
            Vector3 target = fireScales[i];
            target *= t;
            fires[i].transform.localScale = target;
        }
    }
}
