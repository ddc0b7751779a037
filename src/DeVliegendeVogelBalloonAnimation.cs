/*
 * Replaces local y with a sine bob of amplitude 0.05 at 7.5 radians per second; the phase shift
 * makes it start near y = -0.024 and fall first.
 */
using UnityEngine;

public class DeVliegendeVogelBalloonAnimation : MonoBehaviour
{
    private static readonly float offset = 0.05f;
    private static readonly float speed = 7.5f;

    private float _passedTime;

    private void Update()
    {
        _passedTime += Time.deltaTime * speed;
        Vector3 pos = transform.localPosition;
        pos.y = Mathf.Sin(_passedTime - (Mathf.PI - 0.5f)) * offset;
        transform.localPosition = pos;
    }
}
