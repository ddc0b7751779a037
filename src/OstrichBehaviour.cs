using System.Collections;
using UnityEngine;

/// <summary>
/// Ostrich that will will play a random animation from a list (see Anims) and will also have a 
/// chance of hiding it's head in a hole (see AnimVariations).
/// </summary>
[RequireComponent(typeof(OnelinerOnClick))]
[RequireComponent(typeof(Animator))]
public class OstrichBehaviour : MonoBehaviour
{
    public string[] Anims = new string[]{ "Idle1" };
    public string[] AnimVariations = new string[] { "Turn1" };
    public string[] InGroundAnims = new string[]{ "IdleHeadInGround1" };
    public string[] InGroundVariations = new string[] { "HeadPull" };

    public float AnimVariationChance = 0.3f;

    public float headInGroundChance = 0.4f;

    public bool doNotPutHeadInGound;

    public string OstrichInGroundOnelinerPrefix = "oneliner_OstrichBurriedA2_";
    public int OstrichInGroundOnelinerCount = 6;

    public GameObject earthMound;

    private bool headInGround;
    private Animator animator;

    private void Start()
    {
        // The choice is made once per spawn; doNotPutHeadInGound turns it off, otherwise the
        // chance is headInGroundChance (0.4 by default).
        headInGround = doNotPutHeadInGound ? false : Random.value < headInGroundChance;
        animator = gameObject.GetComponent<Animator>();
        if (headInGround)
        {
            // This must run before the oneliner's first click; the count mismatch makes it rebuild
            // its playlist for the new lines.
            OnelinerOnClick oneliner = gameObject.GetComponent<OnelinerOnClick>();
            oneliner.onelinerPrefix = OstrichInGroundOnelinerPrefix;
            oneliner.onelinerCount = OstrichInGroundOnelinerCount;
            // The mound is detached so it stays in place in the world whatever the ostrich does
            // later.
            earthMound.transform.parent = null;
            earthMound.SetActive(true);
            // Starts an in-ground animation right away instead of waiting for the current one to
            // reach 95%.
            animator.SetTrigger(GetNextAnimName());
        }

        StartCoroutine("LoopAnims");
    }

    private IEnumerator LoopAnims()
    {
        while (enabled)
        {
            // Wait until the current animation finishes
            while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime % 1 < 0.95f)
            {
                yield return null;
            }
            // set the new animations trigger
            animator.SetTrigger(GetNextAnimName());
            yield return null;
        }
    }

    /// <summary>
    /// Gets the name of the next anim.
    /// </summary>
    /// <returns>
    /// The next anim.
    /// </returns>
    public string GetNextAnimName()
    {
        string[] animationList;
        if (headInGround)
        {
            // With the head in the ground, variations are rolled with the same AnimVariationChance
            // as above ground.
            animationList = Random.value < AnimVariationChance ? InGroundVariations : InGroundAnims;
        }
        else
        {
            animationList = Random.value < AnimVariationChance ? AnimVariations : Anims;
        }

        return animationList[Random.Range(0, animationList.Length)];
    }
}
