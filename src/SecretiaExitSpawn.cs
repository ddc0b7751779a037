/*
 * Opens the exit with an animation and, halfway through the clip, walks the player to targetpos.
 */
using Lornevel;
using UnityEngine;

public class SecretiaExitSpawn : MonoBehaviour
{
    public AnimationClip OpenAnimation;
    public GameObject AnimationTarget;
    public GameObject targetpos;

    public void PlayerArrived()
    {
        AnimationTarget.GetComponent<Animation>().Play(OpenAnimation.name);
        // Invoked by name, so the method must stay named WalkOut; a 2-second clip walks out after
        // 1 second.
        this.Invoke("WalkOut", OpenAnimation.length / 2f);
    }

    private void WalkOut()
    {
        MonoSingleton<GameController>.Instance.PlayerController.WalkTo(targetpos.transform.position);
    }
}
