using System.Collections;
using UnityEngine;

public class AnimatorRandomizer : MonoBehaviour, IClonableBehaviour
{
    public string[] anims;
    public string[] animVariations;
    private Animator animator;

    public float animVariationChance = 0.3f;

    private void Start()
    {
        animator = gameObject.GetComponent<Animator>();
        Activate();
    }

    /// <summary>
    /// Waits for the current state to reach 95% of its loop, then triggers the next animation.
    /// </summary>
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
            // Waits one frame after setting the trigger, before checking the timing again.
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
        string[] animList = anims;
        // 30 % chance that a random new idle animation is played
        if (animVariations.Length > 0 && Random.value < animVariationChance)
        {
            animList = animVariations;
        }

        // Random.Range with an int maximum excludes the maximum, so every index is valid; an empty
        // list would throw.
        return animList[Random.Range(0,animList.Length)];
    }

    public void Activate()
    {
        // Started by name so that Deactivate can stop it with StopCoroutine using the same name.
        StartCoroutine("LoopAnims");
    }

    public void Deactivate()
    {
        StopCoroutine("LoopAnims");
    }

    /// <summary>
    /// The clone shares the same array instances as this component.
    /// </summary>
    public MonoBehaviour CopyTo(GameObject obj)
    {
        AnimatorRandomizer component = obj.AddComponent<AnimatorRandomizer>();
        component.anims = anims;
        component.animVariations = animVariations;
        component.animVariationChance = animVariationChance;
        return component;
    }
}
