using UnityEngine;

/// <summary>
/// Makes an object hop up and down in place while enabled: each bounce rises height units above
/// where it stood and lands again after time seconds.
/// </summary>
public class BounceObject : MonoBehaviour
{
    public float height = 0.5f;
    public float time = 0.5f;

    private Vector3 _restPosition;
    private float _elapsed;

    private void OnEnable()
    {
        _restPosition = transform.localPosition;
        _elapsed = 0f;
    }

    private void OnDisable()
    {
        transform.localPosition = _restPosition;
    }

    private void Update()
    {
        if (time <= 0f)
        {
            return;
        }
        _elapsed = (_elapsed + Time.deltaTime) % time;
        // A sine half-wave: 0 at take-off and landing, height at the top.
        float lift = Mathf.Sin(_elapsed / time * Mathf.PI) * height;
        transform.localPosition = _restPosition + Vector3.up * lift;
    }
}
