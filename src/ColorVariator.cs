/*
 * Loops a renderer's material colour between its starting colour and OtherColor for as long as the
 * object lives: after TimeOffset seconds it repeatedly waits, fades over FadeTime, optionally
 * holds, and fades back.
 */
using Lornevel;
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class ColorVariator : MonoBehaviour {

    private Color startColor;
    private Color currentColor;

    public Color OtherColor = Color.black;
    public float FadeTime = 0.25f;
    public float HoldTime;
    public float TimeOffset = 0.25f;
    public float WaitTime = 1;

    YieldInstruction waitTimeYield;
    YieldInstruction holdTimeYield;

    Material material;

    IEnumerator Start()
    {
        // Reading material gives this renderer its own material copy, so other objects sharing the
        // material are not tinted.
        material = GetComponent<Renderer>().material;

        startColor = material.color;
        currentColor = startColor;


        //stop flicker
        waitTimeYield = new WaitForSeconds(WaitTime - FadeTime);
        // Both waits subtract FadeTime so the fade is counted inside them: with WaitTime 1 and
        // FadeTime 0.25 the wait lasts 0.75 s, so wait plus fade take 1 s.
        holdTimeYield = new WaitForSeconds(HoldTime - FadeTime);
        yield return new WaitForSeconds(TimeOffset);

        StartCoroutine(DoFade());

    }

    IEnumerator DoFade()
    {
        while (true)
        {
            if (WaitTime > 0)
                yield return waitTimeYield;

            // fade from current
            float start = Time.time;
            float elapsed = 0;
            while (elapsed <= FadeTime)
            {
                // currentColor is updated every frame, so this fade lerps from the latest colour
                // rather than a fixed start and closes in faster than linearly.
                SetCurrentColor(Color.Lerp(currentColor, OtherColor, elapsed / FadeTime));
                yield return null;
                elapsed = Time.time - start;
            }
            // Sets the exact end colour, since the loop's last step stops short of it.
            SetCurrentColor(OtherColor);

            if (HoldTime > 0)
                yield return holdTimeYield;


            // fade back
            start = Time.time;
            elapsed = 0;
            while (elapsed <= FadeTime)
            {
                // currentColor holds the last colour set, which is OtherColor, so this fade back
                // lerps from OtherColor towards startColor.
                SetCurrentColor(Color.Lerp(OtherColor, startColor, elapsed / FadeTime));
                yield return null;
                elapsed = Time.time - start;
            }
            SetCurrentColor(startColor);
        }

    }

    private void SetCurrentColor(Color color)
    {
        currentColor = color;
        material.color = color;
    }
}
