/*
 * Freezes a character in place when its behaviour starts. It removes the head-turning and blinking
 * components and pauses the animator on one frame of its current state. It also disables animated
 * textures, including those on inactive children, because the `true` argument searches them too.
 */
using UnityEngine;

public class SBP_FrozenBehaviour : StoryBehaviour
{
    #region keys for state
    /// <summary>
    /// State key for a saved normalized clip position; when the key is absent, the pose defaults to
    /// 0.5, which is mid-clip.
    /// </summary>
    private static readonly string normalizedFreezeAnimPosProperty = "normalizedFreezeAnimPos";
    #endregion

    #region overwritten functions
    protected override void DoInit()
    {
        // remove components that make character not frozen
        NPCTurnHead turn = gameObject.GetComponentInChildren<NPCTurnHead>();
        if (turn != null)
        {
            Destroy(turn);
        }

        TextureSwapAnimatorBlinking[] blink = gameObject.GetComponentsInChildren<TextureSwapAnimatorBlinking>();
        foreach (TextureSwapAnimatorBlinking b in blink)
        {
            Destroy(b);
        }

        if (animator != null)
        {
            float normalizedAnimationPosition = 0.5f;
            // if a freeze position is saved update the animation shown
            if (Actor.State.HasValue(normalizedFreezeAnimPosProperty))
            {
                normalizedAnimationPosition = (float)Actor.State.GetValue(normalizedFreezeAnimPosProperty).Number;
            }

            // A zero-length cross-fade onto the current state at the normalized time jumps
            // straight to that frame, and speed 0 then holds it there. For example, 0.5 shows the
            // halfway pose of layer 0.
            animator.CrossFade(animator.GetCurrentAnimatorStateInfo(0).shortNameHash, 0f, 0, normalizedAnimationPosition);
            animator.speed = 0f;
        }

        // disable animated texture
        AnimatedTextureExtendedUV[] localTextures = gameObject.GetComponentsInChildren<AnimatedTextureExtendedUV>(true);
        foreach (AnimatedTextureExtendedUV tex in localTextures)
        {
            tex.enabled = false;
        }
    }
    #endregion
}
