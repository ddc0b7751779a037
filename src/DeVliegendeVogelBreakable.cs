/*
 * Breaks a structure into loose physics pieces on impact and can rebuild it. Awake records each
 * part's local position and rotation. Break turns off the main collider, gives every part a
 * Rigidbody2D, and pushes it away from the impact point toward the right, with random strength and
 * spin. Repair puts the recorded pose back and removes those bodies, so the structure can be
 * broken again.
 */
using Lornevel;
using UnityEngine;

public class DeVliegendeVogelBreakable : MonoBehaviour
{
    /// <summary>
    /// Each part gets a random impulse between this minimum and the maximum below, so pieces fly
    /// apart at varied speeds.
    /// </summary>
    private static readonly float MinimumExplosionForce = 7.5f;
    private static readonly float MaximumExplosionForce = 12.5f;
    private static readonly float VerticalDirectionRatio = .25f;
    /// <summary>
    /// Halfway blend (0.5) between the direction away from the impact and the direction away from
    /// the structure's pivot.
    /// </summary>
    private static readonly float ImpactToStructureRatio = .5f;
    private static readonly float MaxTorque = 600f;
    private static readonly float Drag = 0.05f;

    public Collider2D _collsionCollider;
    public GameObject[] _parts;
    private Vector3[] _startPositionParts;
    private Quaternion[] _startRotationsParts;

    private void Awake()
    {
        // Both arrays are indexed like _parts, so Repair can restore part i from entry i; _parts
        // must not change size after Awake.
        _startPositionParts = new Vector3[_parts.Length];
        _startRotationsParts = new Quaternion[_parts.Length];

        for (int i = 0; i < _parts.Length; i++)
        {
            _startPositionParts[i] = _parts[i].transform.localPosition;
            _startRotationsParts[i] = _parts[i].transform.localRotation;
        }
    }

    /// <summary>
    /// Repair back to initial state.
    /// </summary>
    public void Repair()
    {
        for (int i = 0; i < _parts.Length; i++)
        {
            _parts[i].transform.localPosition = _startPositionParts[i];
            _parts[i].transform.localRotation = _startRotationsParts[i];
            // This removes the body that Break added, so the part stops falling and a later Break
            // can add a fresh one.
            Destroy(_parts[i].GetComponent<Rigidbody2D>());
        }
        // The collider comes back on only after every part is reset, which lets the intact
        // structure be hit again.
        _collsionCollider.enabled = true;
    }

    /// <summary>
    /// Break broken parts.
    /// </summary>
    public void Break(Vector2 impactPosition)
    {
        Messenger.Broadcast(DeVliegendeVogelMessages.ProjectileHit);

        // The whole-structure collider is turned off so only the loose parts collide from here on.
        _collsionCollider.enabled = false;

        // Despite its name, this holds the structure's own position, which serves as the pivot
        // pieces are pushed away from.
        Vector2 impactToCenter = transform.position;
        for (int i = 0; i < _parts.Length; i++)
        {
            Rigidbody2D rb = _parts[i].AddComponent<Rigidbody2D>();
            rb.drag = Drag;

            // Direction from impact to center of this part:
            Vector2 impactToPiece = rb.worldCenterOfMass - impactPosition;
            // Negative x is clamped to zero so no piece is pushed to the left; the y part is kept.
            impactToPiece.x = Mathf.Max(0, impactToPiece.x);

            Vector2 pieceToCenter = rb.worldCenterOfMass - impactToCenter;
            pieceToCenter.x = Mathf.Max(0, pieceToCenter.x);
            pieceToCenter.Normalize();

            Vector2 forceDirection = Vector3.Slerp(impactToPiece.normalized, pieceToCenter, ImpactToStructureRatio);
            // A further 25% pull toward Vector2.right makes every piece drift forward.
            forceDirection = Vector3.Slerp(forceDirection, Vector2.right, VerticalDirectionRatio);

            rb.AddForce(forceDirection * Random.Range(MinimumExplosionForce, MaximumExplosionForce), ForceMode2D.Impulse);

            // Spin drops with vertical distance from the impact and takes its sign; for example, y
            // = 1 gives 600 / 2 = 300, and y = -3 gives -150.
            float maxTorqueDampened = MaxTorque / (1 + Mathf.Abs(impactToPiece.y));
            float strengthTorque = maxTorqueDampened * Mathf.Sign(impactToPiece.y);
            rb.AddTorque(strengthTorque);
        }
    }
}
