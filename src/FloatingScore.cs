using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FloatingScore : MonoBehaviour
{
    public Text text;
    public Outline outline;
    //angle differs to make it less boring
    readonly float angleRange = 10.0f;

    //rise speed
    public float riseSpeed = 0.0f;

    //how long is it on the screen
    readonly float lengthLive = 1.0f;

    //how quickly does it dissappear?
    readonly float vanishLength = 0.2f;
    readonly float outlineVanishLengthMultiplier = 0.5f;


    private Color startColorText;
    private Color startColorOutline;


    public void Awake()
    {
        startColorText = text.color;
        startColorOutline = outline.effectColor;
    }


    //capture score and make it appear
    public void Appear(int score)
    {

        // The colours are reset because a recycled object comes back still fully faded.
        transform.rotation = Quaternion.Euler(0, 0, Random.Range(-angleRange, angleRange));
        text.color = startColorText;
        outline.effectColor = startColorOutline;

        text.text = string.Format("+{0}", score);

        // With riseSpeed at 0 no Rise coroutine is started, so the score stays in place.
        if (riseSpeed != 0.0f)
        {
            StartCoroutine(Rise());
        }

        StartCoroutine(Vanish());
    }

    //rise the object
    IEnumerator Rise()
    {
        // This loop never ends by itself, so it runs until the object stops running coroutines
        // when it is recycled.
        while (true)
        {
            transform.position += Vector3.up * riseSpeed * Time.deltaTime;
            yield return null;
        }
    }
	
    //just vanish in a couple of seconds
    IEnumerator Vanish()
    {
        yield return new WaitForSeconds(lengthLive);

        //Now let's fade away slowly
        Color endColorText = startColorText;
        endColorText.a = 0.0f;

        Color endColorOutline = startColorOutline;
        endColorOutline.a = 0.0f;

        float time = 0.0f;

        //we're going to do it faster for outline :)
        //so black won't be ugly
        float outlineVanishLength = vanishLength * outlineVanishLengthMultiplier;
        while (time < vanishLength)
        {
            time += Time.deltaTime;

            text.color = Color.Lerp(startColorText, endColorText, time / vanishLength);

            outline.effectColor = Color.Lerp(startColorOutline, endColorOutline, time / outlineVanishLength);

            yield return null;
        }

        gameObject.Recycle();
    }
}
