using Lornevel;
using UnityEngine;

/// <summary>
/// The usual player camera: it follows the player from behind at distance (never farther than
/// maxDistance) and height, and looks at the player. movementLag is the time it takes to catch up
/// (0 follows at once). FixAt holds it at a point; fixedPos false lets it follow again.
/// </summary>
public class SPPlayerCamera : BasePlayerCamera
{
    public float distance = 4.0f;
    public float maxDistance = 6.0f;
    public float height = 0.8f;
    public float movementLag = 0.3f;
    public bool fixedPos;

    private Vector3 fixedPosition;
    private Vector3 velocity;

    /// <summary>
    /// How fast the camera moves while it catches up.
    /// </summary>
    public Vector3 Velocity
    {
        get { return velocity; }
    }

    /// <summary>
    /// Holds the camera at the position (it still looks at the player).
    /// </summary>
    public void FixAt(Vector3 position)
    {
        fixedPos = true;
        fixedPosition = position;
        transform.position = position;
    }

    public void Apply()
    {
        Apply(movementLag, false);
    }

    /// <summary>
    /// Moves the camera toward its place behind the player with the lag given; snap puts it there
    /// at once (after the player was moved).
    /// </summary>
    public void Apply(float lag, bool snap)
    {
        GameObject player = MonoSingleton<GameController>.Instance.Player;
        if (player == null)
        {
            return;
        }

        Vector3 target = fixedPos ? fixedPosition : GetFollowPosition(player.transform);
        if (snap || lag <= 0f)
        {
            velocity = Vector3.zero;
            transform.position = target;
        }
        else
        {
            transform.position = Vector3.SmoothDamp(transform.position, target, ref velocity, lag);
        }
        transform.LookAt(GetLookTarget());
    }

    private Vector3 GetFollowPosition(Transform player)
    {
        // The camera keeps its direction to the player, levelled out, at the set distance.
        Vector3 away = transform.position - player.position;
        away.y = 0f;
        if (away.sqrMagnitude < 0.0001f)
        {
            away = -player.forward;
        }
        float followDistance = Mathf.Min(distance, maxDistance);
        return player.position + away.normalized * followDistance + Vector3.up * height;
    }

    private void LateUpdate()
    {
        Apply(movementLag, false);
    }
}
