/*
 * Plays one ripple each time the object is enabled: a coroutine grows its scale from 0 to
 * ScaleIncrease and fades alpha from alphaStart to 0 over EffectTime, then returns the object to
 * its pool.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class PinPassSonarEffect : MonoBehaviour
{
    public float EffectTime = 1f;
    public float ScaleIncrease = 5f;
    public float alphaStart = 0.25f;

    private void OnEnable()
    {
        base.StopAllCoroutines();
        base.StartCoroutine(this.DoAnimateEffect());
    }

    private IEnumerator DoAnimateEffect()
    {
        Image image = base.GetComponent<Image>();
        Color tempColor = Color.white;
        float lifeTime = 0f;
        while (lifeTime < this.EffectTime)
        {
            // Example with the defaults: at 0.5 s the scale is 2.5 and the alpha 0.125.
            base.transform.localScale = Vector3.one * (lifeTime / this.EffectTime * this.ScaleIncrease);
            tempColor.a = this.alphaStart * (1f - lifeTime / this.EffectTime);
            image.color = tempColor;
            lifeTime += Time.deltaTime;
            yield return null;
        }
        base.gameObject.Recycle();
        yield break;
    }
}
