using UnityEngine;

/// <summary>
/// Fades the material tint between its starting colour and transparent black over a random
/// interval.
/// </summary>
public class DiscothecaLightsRandomizer : MonoBehaviour {

    public float MaxLength = 2.0f;
    public float MinLength = 1.0f;

    private float interval;
    private static Color TargetColor = new Color(0, 0, 0, 0);
    /// <summary>
    /// The target colour is shared; each instance keeps the tint it read when it started.
    /// </summary>
    private Color currentcolor;

    float lerp;

    Material targetmat;

    bool init = false;

	void Start () {
	}

    void Update() {
        // Set up on the first Update instead of Start.
        if (!init) {
            interval = UnityEngine.Random.Range(MinLength, MaxLength);
            targetmat = GetComponent<Renderer>().material;
            currentcolor = targetmat.GetColor("_TintColor");

            init = true;
        }

        // PingPong runs from 0 up to interval and back, so the colour never reaches the target if
        // interval is below 1.
        lerp = Mathf.PingPong(Time.time, interval);
        targetmat.SetColor("_TintColor", Color.Lerp(currentcolor, TargetColor, lerp));
    }
}
