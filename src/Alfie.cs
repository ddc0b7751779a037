/*
 * Turns the companion's flying animation and player-following on together while the player is
 * within startFlyingRadius, testing distance only every checkFlyingInterval seconds instead of
 * every frame.
 */
using UnityEngine;

public class Alfie : MonoBehaviour
{
    private float nextCheckFlyingTime;

    private Animator anim;
    private FollowPlayer followPlayer;

    public float startFlyingRadius = 4.0f;
    public float checkFlyingInterval = 2.0f;
    public string animatorFlyingBoolName = "IsFlying";
    private string magicAnimTrigger = "Magic";

    private void Awake()
    {
        anim = GetComponent<Animator>();
        followPlayer = GetComponent<FollowPlayer>();
    }

    private void Update()
    {
        if (Time.time > nextCheckFlyingTime)
        {
            CheckFlying();
        }
    }

    private void CheckFlying()
    {
        // The next check is scheduled before the player test, so without a player it still runs
        // once per interval.
        nextCheckFlyingTime = Time.time + checkFlyingInterval;

        if (!GameController.Instance.HasPlayer)
        {
            return;
        }

        bool isFlying = (Vector3.Distance(GameController.Instance.Player.transform.position, transform.position) < startFlyingRadius);
        anim.SetBool(animatorFlyingBoolName, isFlying);
        followPlayer.enabled = isFlying;
    }

    public void PlayWithMagic()
    {
        anim.SetTrigger(magicAnimTrigger);
    }
}
