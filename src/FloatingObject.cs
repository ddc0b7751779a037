/*
 * Moves the object's local position along each enabled axis in a sine wave centred on the position
 * it had when Start ran. Update recomputes every frame from Time.time, so the motion depends on
 * the clock rather than on accumulated steps. CopyTo adds a new component with the same settings
 * to another GameObject.
 */
using UnityEngine;
using System;

public class FloatingObject : MonoBehaviour, IClonableBehaviour {
    public float speedX = 1.0f;
    public float rangeX = 1.0f;
    public bool moveX = false;
    public bool moveY = true;
    public float speedY = 1.0f;
    public float rangeY = 1.0f;
    public bool moveZ = false;
    public float speedZ = 1.0f;
    public float rangeZ = 1.0f;
    public bool randomOffset = false;

    private float sinusValue;
    private Vector3 floatPos;
    private Vector3 startPosition;
    private float offsetValue = 0;

    void Start () {
        // A negative speed becomes 0, so sin(0) keeps that axis at its start value.
        if (speedX < 0)
        {
            speedX = 0;
        }
        if (speedY < 0)
        {
            speedY = 0;
        }
        if (speedZ < 0)
        {
            speedZ = 0;
        }
        // Axes that are switched off keep this starting value, because Update writes the whole
        // vector back.
        this.floatPos = this.transform.localPosition;
        this.startPosition = this.transform.localPosition;

        if (this.randomOffset)
        {
            // The integer overload returns 0 to 9, which shifts the wave's phase by that many
            // seconds.
            this.offsetValue = UnityEngine.Random.Range(0, 10);
        }
	}

	void Update () {

        if (this.moveX)
        {
            // The amplitude is half the range, so the full swing equals rangeX; for example,
            // rangeX 2 and speedX 1 move x between start-1 and start+1 once every 2π seconds.
            sinusValue = Mathf.Sin((Time.time + offsetValue) * speedX) * (rangeX * 0.5f);
            floatPos.x = sinusValue + startPosition.x;
        }

        if (this.moveY)
        {
            sinusValue = Mathf.Sin((Time.time + offsetValue) * speedY) * (rangeY * 0.5f);
            floatPos.y = sinusValue + startPosition.y;
        }
        if (this.moveZ)
        {
            sinusValue = Mathf.Sin((Time.time + offsetValue) * speedZ) * (rangeZ * 0.5f);
            floatPos.z = sinusValue + startPosition.z;
        }

        // This overwrites any other change to the local position each frame.
        this.transform.localPosition = this.floatPos;
    }

    public MonoBehaviour CopyTo(GameObject obj)
    {
        var floatingObject = obj.AddComponent<FloatingObject>();

        // offsetValue is not copied; the copy picks its own offset in Start.
        floatingObject.randomOffset = randomOffset;
        floatingObject.moveX = moveX;
        floatingObject.speedX = speedX;
        floatingObject.rangeX = rangeX;
        floatingObject.moveY = moveY;
        floatingObject.speedY = speedY;
        floatingObject.rangeY = rangeY;
        floatingObject.moveZ = moveZ;
        floatingObject.speedZ = speedZ;
        floatingObject.rangeZ = rangeZ;

        return floatingObject;
    }
}
