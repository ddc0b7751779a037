/*
 * Spawns one randomly chosen NPC avatar under this object and poses it for the school scene. Start
 * waits until the story state is loaded, then, only if the PA5_SayGoodbye quest is not completed,
 * registers with the game controller as a scene loadable and requests the avatar. OnNpcReceived
 * either freezes the animator or gives it a randomised speed, depending on whether
 * PA2_DismantleTimeThermosOne is completed. It then moves the optional Attachment onto a hand bone
 * and sets isLoaded, which is what the loadable interface reports.
 */
using UnityEngine;
using Lornevel.Story;
using System.Collections;
using Lornevel;
using System;

public class CyrimexschoolHumanStudentPlacer : MonoBehaviour, ISceneLoadable
{
	public RuntimeAnimatorController npcAnimations;

    /// <summary>
    /// Largest deviation from normal animation speed for unfrozen NPCs; with 0.2 the speed lands
    /// between 0.8 and 1.2.
    /// </summary>
    public float unfrozenAnimSpeedRange;

    public GameObject Attachment;

    public string AttachmentBone = "root/pelvis/spine-waist/spine-midde/spine-chest/neck/arm-right-clavicle/arm-right-upper/arm-right-lower/hand-right";

    public string AnimationName = string.Empty;

    bool ISceneLoadable.IsLoadableLoaded { get { return isLoaded; } }
    bool ISceneLoadable.UnregisterWhenFinished { get { return true; } }

    /// <summary>
    /// Stays false when the quest is already completed, because the avatar is then never requested
    /// and the object is never registered.
    /// </summary>
    private bool isLoaded = false;

    private IEnumerator Start()
    {
        // The quest queries below need loaded story state, so this polls once per frame until it
        // is ready.
        while (!GameController.Story.IsStoryStateLoaded)
        {
            yield return null;
        }

        if (!GameController.Story.QuestMan.IsCompleted(QuestId.PA5_SayGoodbye))
        {
            MonoSingleton<GameController>.Instance.RegisterLoadable(this);
            MonoSingleton<GameController>.Instance.PlayerCreator.CreateNPCAvatar(UnityEngine.Random.value > 0.5f, OnNpcReceived);
        }

        yield break;
    }

    private void OnNpcReceived(GameObject npc)
    {
        npc.transform.SetParent(transform, false);

        bool isFrozen = !GameController.Story.QuestMan.IsCompleted(QuestId.PA2_DismantleTimeThermosOne);

        Animator npcAnimator = npc.GetComponent<Animator>();
        npcAnimator.runtimeAnimatorController = npcAnimations;
        if (!string.IsNullOrEmpty(AnimationName))
            npcAnimator.SetTrigger(AnimationName);

        if (isFrozen)
        {
            // A zero-length crossfade to the current state at normalised time 0.5 snaps the pose
            // halfway into that state; speed 0 then holds it there, and removing the blinking
            // swapper keeps the face still as well.
            npcAnimator.CrossFade(npcAnimator.GetCurrentAnimatorStateInfo(0).shortNameHash, 0f,0,0.5f);
            TextureSwapAnimatorBlinking swapping = npc.GetComponentInChildren<TextureSwapAnimatorBlinking>();
            Destroy(swapping);
            npcAnimator.speed = 0;
        }
        else
        {
            // Worked example with a range of 0.2: if the first random value is 0.5 and the second
            // is 0.7, the sign is -1 and the speed is 1 - 0.1 = 0.9.
            npcAnimator.speed = 1f + UnityEngine.Random.value * unfrozenAnimSpeedRange * Mathf.Sign(0.5f - UnityEngine.Random.value);
        }

        if (Attachment != null)
        {            
            Transform attachBone = npc.transform.Find(AttachmentBone);

            if (attachBone != null)
            {
                // Assigning parent keeps the world pose, so the authored local offset and rotation
                // are saved first and restored afterwards. This makes them relative to the bone;
                // if the bone is not found, the attachment is left where it is.
                Vector3 offset = Attachment.transform.localPosition;
                Quaternion rotion = Attachment.transform.localRotation;

                Attachment.transform.parent = attachBone;

                Attachment.transform.localPosition = offset;
                Attachment.transform.localRotation = rotion;
            }
        }

        isLoaded = true;
    }
}
