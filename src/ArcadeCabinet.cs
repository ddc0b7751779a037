using UnityEngine;
using Lornevel;


/// <summary>
/// Seats a random visitor avatar at the cabinet. It reports itself to the game controller as loaded
/// once the avatar is placed.
/// </summary>
public class ArcadeCabinet : MonoBehaviour, ISceneLoadable
{
    public Transform seatPosition;
    public RuntimeAnimatorController npcAnimations;

    public float randomizeAnimationSpeedRange = 0;

    public GameObject Attachment;   // object to attach, like VR-bril or PSP
    public string AttachmentBone = "root/pelvis/spine-waist/spine-midde/spine-chest/neck/arm-right-clavicle/arm-right-upper/arm-right-lower/hand-right"; // bone to attach object to, spineskelet for vrbril, hand for psp 
    public string AnimationName = string.Empty;

    private bool isLoaded;

    bool ISceneLoadable.IsLoadableLoaded { get { return isLoaded; } }

    bool ISceneLoadable.UnregisterWhenFinished { get { return true; } }

	void Start()
    {
        MonoSingleton<GameController>.Instance.RegisterLoadable(this);
        // The avatar arrives through a callback, and isLoaded stays false until it does.
        MonoSingleton<GameController>.Instance.PlayerCreator.CreateNPCAvatar(UnityEngine.Random.value > 0.5f, OnNpcReceived);
    }

    private void OnNpcReceived(GameObject npc)
    {
        npc.transform.SetParent(seatPosition, false);
        
        var animator = npc.GetComponent<Animator>();

        animator.runtimeAnimatorController = npcAnimations;

        if (AnimationName != string.Empty)
        {
            animator.SetTrigger(AnimationName);
        }
        
        // The speed lands within 1 ± randomizeAnimationSpeedRange. With 0.2 that gives any speed
        // from 0.8 to 1.2.
        animator.speed = 1 + Random.Range(0f, randomizeAnimationSpeedRange) * (Random.value > 0.5f ? 1 : -1);   // Set start speed randomly to let avatars sit phase out

        // attach vr-bril to avatar's head
        if (Attachment != null)
        {
            Transform bone = npc.transform.Find(AttachmentBone);
            if (bone == null)
            {
                // With no matching bone, the attachment is skipped and the cabinet still counts as
                // loaded, so loading is not held up.
                isLoaded = true;
                return;
            }
            
            // Hold on to original localposition and rotation
            Vector3 originalPosition = Attachment.transform.localPosition;
            Quaternion originalRotation = Attachment.transform.localRotation;

            // Setting parent directly keeps the world pose, so the saved local pose is reapplied
            // to place it relative to the bone.
            Attachment.transform.parent = bone;

            Attachment.transform.localPosition = originalPosition;
            Attachment.transform.localRotation = originalRotation;
        }

        isLoaded = true;
    }
}
