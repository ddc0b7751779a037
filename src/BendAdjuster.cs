using UnityEngine;

/// <summary>
/// Moves its object along with the rolling-world bending, so it stays on the bent ground. Its
/// unbent position is taken when it is enabled; Reset puts the object back there.
/// </summary>
public class BendAdjuster : MonoBehaviour
{
    private Vector3 unbentPosition;

    private void OnEnable()
    {
        unbentPosition = transform.position;
    }

    private void LateUpdate()
    {
        transform.position = GameController.Instance.Bend(unbentPosition);
    }

    public void Reset()
    {
        transform.position = unbentPosition;
    }
}
