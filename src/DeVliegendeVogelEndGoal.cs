/*
 * When a player that is still in control enters this trigger, it starts that player's landing
 * toward the goal, shaped by landingCurve.
 */
using UnityEngine;

public class DeVliegendeVogelEndGoal : MonoBehaviour
{
    public Transform goal;
    public AnimationCurve landingCurve = new AnimationCurve();

    private void OnTriggerEnter2D(Collider2D other)
    {
        DeVliegendeVogelPlayer player = other.GetComponent<DeVliegendeVogelPlayer>();
        if (player != null && player.PlayerIsInControl)
        {
            player.StartLanding(goal.position, landingCurve);
        }
    }
}
