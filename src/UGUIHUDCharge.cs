/*
 * Draws a charge meter: SetCharge fills and tints the bar from the current/max ratio and, at
 * exactly zero charge, pulses a white empty image. The pulse is computed from Time.time on each
 * call, so it only animates if SetCharge is called every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUIHUDCharge : MonoBehaviour
{
    public float emptyFlickerSpeed;
    public Image emptyImage;
    public Image barsImage;
    public static readonly Color FullyChargedColor = new Color(0.5f, 0.96875f, 0.20703f);
    public static readonly Color EmptyChargedColor = new Color(1f, 0.26171f, 0.26171f);
    private Color barsColor = FullyChargedColor;
    private Color emptyColor = Color.white;

    public void SetCharge(float current, int max)
    {
        // current is a float, so this is float division. For example, 3 of 4 gives 0.75: the bar
        // is three quarters full and coloured 75% of the way from red to green.
        var percentageCharged = current / max;
        barsColor = Color.Lerp(EmptyChargedColor, FullyChargedColor, percentageCharged);
        barsImage.color = barsColor;
        barsImage.fillAmount = percentageCharged;
        if (current != 0) {
            emptyImage.color = Color.clear;
        } else {
            // The angle is wrapped into [0, pi), so alpha rises from 0 to 1 and falls back to 0
            // once per second. For example, t = 0.5 gives sin(pi/2) = 1, fully opaque.
            emptyColor.a = Mathf.Sin((Time.time * Mathf.PI) % Mathf.PI);
            emptyImage.color = emptyColor;
        }
    }
}
