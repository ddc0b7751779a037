/*
 * Shows the witch kettle's visual state. SetWitchKettleState turns splashes, bubbles, kettle
 * content and chocolate on or off, and picks the content material for each state. Splashes come
 * from a looping coroutine that is started and stopped by name.
 */
using UnityEngine;
using System.Collections;

public class WitchKettle : MonoBehaviour
{
    public enum KettleStates { Empty, OlokIsPopper, ChocolateCement, Unactive }

    public GameObject splash;
    public GameObject bubbles;
    public GameObject kettleContent;
    public GameObject chocolate;

    public Material OlokIsPopperMaterial;
    public Material ChocolateCementMaterial;

    public float splashMinWaitTime = 1.5f;
    public float splashMaxWaitTime = 2.5f;
    /// <summary>
    /// Seconds each splash stays visible.
    /// </summary>
    private float splashTime = 0.6f;

    public void SetWitchKettleState(KettleStates state)
    {
        switch (state)
        {
            case KettleStates.Empty:
                SetSplashesActive(false);
                SetBubblesActive(false);
                SetKettleContentActive(false);
                SetChocolateActive(false);
                break;
            case KettleStates.OlokIsPopper:
                SetSplashesActive(true);
                SetBubblesActive(true);
                SetKettleContent(OlokIsPopperMaterial);
                SetKettleContentActive(true);
                SetChocolateActive(false);
                break;
            case KettleStates.ChocolateCement:
                SetSplashesActive(false);
                SetBubblesActive(false);
                SetKettleContent(ChocolateCementMaterial);
                SetKettleContentActive(true);
                SetChocolateActive(true);
                break;
            case KettleStates.Unactive:
                // Unactive only deactivates the whole object, which also halts its coroutines; the
                // parts keep their current settings.
                gameObject.SetActive(false);
                break;
        }
    }

    private void SetSplashesActive(bool e)
    {
        if (e)
        {
            // The coroutine is started by name so that StopCoroutine with the same name can end
            // it.
            StartCoroutine("SpawnSplashes");
        }
        else
        {
            StopCoroutine("SpawnSplashes");
            // The splash is hidden explicitly because stopping the loop can catch it while it is
            // showing.
            splash.SetActive(false);
        }     
    }

    private void SetBubblesActive(bool active)
    {
        bubbles.gameObject.SetActive(active);
    }

    private void SetKettleContentActive(bool active)
    {
        kettleContent.gameObject.SetActive(active);
    }

    public void SetChocolateActive(bool active)
    {
        chocolate.gameObject.SetActive(active);
    }

    private void SetKettleContent(Material material)
    {
        kettleContent.GetComponent<MeshRenderer>().material = material;
    }

    private IEnumerator SpawnSplashes()
    {
        while (true)
        {
            splash.SetActive(true);
            yield return new WaitForSeconds(splashTime);
            splash.SetActive(false);

            // With the default limits, each cycle shows the splash for 0.6 s and then hides it for
            // a random 1.5 to 2.5 s.
            var randomTime = Random.Range(splashMinWaitTime, splashMaxWaitTime);
            yield return new WaitForSeconds(randomTime);
        }
    }
}
