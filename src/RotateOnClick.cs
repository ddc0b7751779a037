using UnityEngine;

/// <summary>
/// On press, rotates the object by amount along axis over time with iTween, but only when the
/// player is within 5 units.
/// </summary>
[RequireComponent(typeof(Collider))]
public class RotateOnClick : MonoBehaviour {
    public float amount = 1.0f;
    public float time = 1.0f;
    public Vector3 axis = Vector3.up;
    Vector3 result = new Vector3(1,1,1);

    private static float InteractionDistance = 5;

	// Use this for initialization
	void Start () {
		// result becomes amount × axis per component; axis up with amount 0.5 gives (0, 0.5, 0).
		result *= amount;
        result.x *= axis.x;
        result.y *= axis.y;
        result.z *= axis.z;
	}
	
    public void OnPress(bool pressed)
	{
		if (Vector3.Distance(transform.position, GameController.Instance.Player.transform.position) > InteractionDistance)
			return;
		iTween.RotateBy(gameObject, result, time);
	}
}
