/*
 * Makes the object's local scale pulse around the scale captured in Awake. Each axis adds a
 * sine-driven value between its range's x and y, with its own speed and offset.
 */
using UnityEngine;

public class AutomaticStretchAndSquash : MonoBehaviour, IClonableBehaviour
{
    [Range(0, 40)]
    public float xSpeed, ySpeed, zSpeed;
    public Vector2 xRange, yRange, zRange;
    [Range(0, 1)]
    public float xOffset, yOffset, zOffset;

    private Vector3 _startingScale, _workingVector;

    void Awake()
    {
        _startingScale = transform.localScale;
        _workingVector = _startingScale;
    }

    void Update()
    {
        _workingVector.x = _startingScale.x + GetSineValue(xOffset, xSpeed, xRange);
        _workingVector.y = _startingScale.y + GetSineValue(yOffset, ySpeed, yRange);
        _workingVector.z = _startingScale.z + GetSineValue(zOffset, zSpeed, zRange);
        transform.localScale = _workingVector;
    }

    /// <summary>
    /// The sine is mapped onto 0 to 1, scaled by the range width and shifted by the range minimum.
    /// For example, with range (0.1, 0.3), a sine of 0 gives 0.5 × 0.2 + 0.1 = 0.2. The offset
    /// moves time by offset × 2π seconds before the multiplication by speed.
    /// </summary>
    float GetSineValue(float offset, float speed, Vector2 range)
    {
        float dif;
        // SINE TO 0-1
        dif = (Mathf.Sin((Time.time + (offset * Mathf.PI * 2)) * speed) + 1) * 0.5f;
        // RANGE DIFFERENCE (eg 20-30 = 10)
        float rangeDif = range.y - range.x;
        // SINE VALUE ON RANGE
        float returnVal = dif * rangeDif;
        // CLAMP TO MIN RANGE
        return returnVal + range.x;
    }

    /// <summary>
    /// Only the settings are copied. The clone's base scale is captured by its own Awake from the
    /// target object's scale.
    /// </summary>
    public MonoBehaviour CopyTo(GameObject obj)
    {
        var stretch = obj.AddComponent<AutomaticStretchAndSquash>();
        stretch.xSpeed = xSpeed;
        stretch.ySpeed = ySpeed;
        stretch.zSpeed = zSpeed;
        stretch.xRange = xRange;
        stretch.yRange = yRange;
        stretch.zRange = zRange;
        stretch.xOffset = xOffset;
        stretch.yOffset = yOffset;
        stretch.zOffset = zOffset;
        return stretch;
    }
}
