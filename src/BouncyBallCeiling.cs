/*
 * Lets chosen colliders pass through the ceiling collider, and stops that once they leave its
 * trigger area. It also clears a ball's InCeiling flag at that point.
 */
using UnityEngine;

public class BouncyBallCeiling : MonoBehaviour {
    public Collider2D colliderCeiling;

    public void MakeColliderGoThroughCeiling(Collider2D other)
    {
        Physics2D.IgnoreCollision(other, colliderCeiling, true);
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        // Colliders without a rigidbody are ignored.
        if (other.attachedRigidbody != null)
        {
            Physics2D.IgnoreCollision(other, colliderCeiling, false);
            BouncyBall ballController = other.GetComponent<BouncyBall>();
            if (ballController != null)
                ballController.InCeiling = false;
        }
    }
}
