/*
 * Animates blinking by swapping a material's main texture through a frame sequence at random
 * intervals. Start clamps the variation, caches the frame delay and the material, then runs one
 * coroutine. PauseBlinking stops it and shows frames[0]; ResumeBlinking starts the same enumerator
 * object again.
 */
using System.Collections;
using UnityEngine;

public class TextureSwapAnimatorBlinking : MonoBehaviour
{
    public GameObject TargetObject;
    public float BlinkingRate = 3.2f;
    public float RandomVariationRate = 3.0f;
    public Texture2D[] frames = new Texture2D[4];
    public float frameDelayInSeconds = 0.06f;
    public int materialId;

    private WaitForSeconds _blinkWait;
    private Material _material;
    private IEnumerator _blinkCoroutine;

    // Use this for initialization
    void Start()
    {
        // Clamping keeps the random interval's lower bound at zero or above; for example, rate 3.2
        // with variation 5 becomes 3.2, giving waits of 0 to 6.4 seconds.
        if (RandomVariationRate > BlinkingRate)
        {
            RandomVariationRate = BlinkingRate;
        }
        _blinkWait = new WaitForSeconds(this.frameDelayInSeconds);
        if (this._material == null && this.TargetObject != null)
        {
            this.SetMaterial(TargetObject.GetComponent<Renderer>().materials[materialId]);
        }

        _blinkCoroutine = DoBlink();
        StartCoroutine(_blinkCoroutine);
    }
    
    public void SetMaterial(Material mat)
    {
        this._material = mat; 
    }
    
    private IEnumerator DoBlink()
    {
        while (true)
        {
            // Deadline in game time; with the defaults 3.2 ± 3.0, the pause falls between 0.2 and
            // 6.2 seconds.
            float waitTime = Time.time + Random.Range(BlinkingRate - RandomVariationRate,
                BlinkingRate + RandomVariationRate);

            while (Time.time < waitTime)
            {
                yield return null;
            }

            if (this._material != null)
            {
                for (int i = 0; i < frames.Length; i++)
                {
                    this._material.mainTexture = frames[i];
                    yield return _blinkWait;
                }

                // Ends on frames[0] so the resting look is the first frame.
                this._material.mainTexture = frames[0];
            }

            yield return null;
        }
    }

    public void PauseBlinking()
    {
        StopCoroutine(_blinkCoroutine);
        _material.mainTexture = frames[0];
    }

    public void ResumeBlinking()
    {
        StartCoroutine(_blinkCoroutine);
    }
}
