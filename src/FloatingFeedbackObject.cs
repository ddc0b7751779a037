using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// The Image is needed because Vanish fades its colour.
/// </summary>
[RequireComponent(typeof(Image))]
public class FloatingFeedbackObject : MonoBehaviour
{

    //how far will the object fly up?
    public float distance = 100.0f;

    //how long before it starts to get invisible?
    public float lifeTime = 1.0f;

    //how long does it take to get invisible?
    public float vanishLength = 1.0f;
    private Image img;
    private Color originalColor;
    private bool appeared = false;
    private Vector3 endGoal;

    public void Awake()
    {
        img = GetComponent<Image>();
        originalColor = img.color;
    }

    public void Update()
    {
        if (appeared)
            transform.position = Vector3.Lerp(transform.position, endGoal, Time.deltaTime);
    }
	
	public void Appear ()
	{
        // The rise target is fixed once, from the position at the moment Appear is called.
        endGoal.Set(transform.position.x, transform.position.y + distance, transform.position.z);
        appeared = true;
        img.color = originalColor;

        // Only Appear starts the fade, so a pooled object stays visible until it is shown again.
        StartCoroutine(Vanish());
	}
	
    //just vanish in a couple of seconds
    IEnumerator Vanish()
    {
        yield return new WaitForSeconds(lifeTime);

        //Now let's fade away slowly
        Color startColor = img.color;
        Color endColor = startColor;
        endColor.a = 0;

        float time = 0;
        while (time < vanishLength)
        {
            time += Time.deltaTime;

            img.color = Color.Lerp(startColor, endColor, time / vanishLength);
            yield return null;
        }

        // Recycling happens only after the alpha reaches zero.
        gameObject.Recycle();
    }

}
