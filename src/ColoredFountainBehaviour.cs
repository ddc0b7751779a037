/*
 * Drives a fountain's plant and flower scenery with iTween scale tweens: Transition shrinks both
 * plant groups to near zero and deactivates them after disappearTime, TransitionFlowers(Vector3)
 * records the flowers' scales and tweens them to a given scale, and TransitionFlowers() tweens
 * them back to those records. CopyTo puts the same settings on another object.
 */
using System.Collections;
using Lornevel;
using UnityEngine;



public class ColoredFountainBehaviour : MonoBehaviour, IClonableBehaviour {

    

    public GameObject[] plants1;
    public GameObject[] plants2;
    public GameObject[] flowers;
    private Vector3[] flowerScales;
    public float fadeTime = 2.0f;
    public float disappearTime = 1.0f;

    public void FillFlowerScalesArray() {
        flowerScales = new Vector3[flowers.Length];
        for (int i = 0; i < flowers.Length; i++)
        {
            var flower = flowers[i];
            flowerScales[i] = flower.transform.localScale;
        }
    }

    public void TransitionFlowers(Vector3 scale) {
        FillFlowerScalesArray();
        for (int i = 0; i < flowers.Length; i++)
        {
            var flower = flowers[i];
            // Each tween lasts disappearTime plus Random.value, so with disappearTime 1 the items
            // finish at staggered times between 1 and 2 s.
            iTween.ScaleTo(flower, iTween.Hash(iTweenX.scale, scale, iTweenX.time, disappearTime + Random.value, iTweenX.easeType, iTween.EaseType.easeInOutBack));
        }
    }

    /// <summary>
    /// Needs flowerScales from an earlier TransitionFlowers(Vector3) call; entry i belongs to
    /// flowers[i].
    /// </summary>
    public void TransitionFlowers()
    {
        for (int i = 0; i < flowers.Length; i++)
        {
            iTween.ScaleTo(flowers[i], iTween.Hash(iTweenX.scale, flowerScales[i], iTweenX.time, disappearTime + Random.value, iTweenX.easeType, iTween.EaseType.easeInOutBack));
        }
    }

    public void Transition() {
        
        for (int i = 0; i < plants1.Length; i++)
        {
            var plant = plants1[i];
            iTween.ScaleTo(plant, iTween.Hash(iTweenX.scale, Vector3.one * 0.0001f, iTweenX.time, disappearTime + Random.value, iTweenX.easeType, iTween.EaseType.easeInOutBack));
        }
        for (int i = 0; i < plants2.Length; i++)
        {
            var plant = plants2[i];
            iTween.ScaleTo(plant, iTween.Hash(iTweenX.scale, Vector3.one * 0.0001f, iTweenX.time, disappearTime + Random.value, iTweenX.easeType, iTween.EaseType.easeInOutBack));
        }
        StartCoroutine(MakePlantsInvisible());
    }

    private IEnumerator MakePlantsInvisible()
    {
        // Runs disappearTime after Transition, the shortest length any plant tween can have.
        yield return new WaitForSeconds(disappearTime);
        for (int i = 0; i < plants1.Length; i++)
        {
            var plant = plants1[i];
            plant.SetActive(false);
        }

        for (int i = 0; i < plants2.Length; i++)
        {
            var plant = plants2[i];
            plant.SetActive(false);
        }
    }

    /// <summary>
    /// Applies the shrunk plant scale at once, with no tween and no deactivation.
    /// </summary>
    void SetTransitioned() {
        for (int i = 0; i < plants1.Length; i++)
        {
            var plant = plants1[i];
            plant.transform.localScale = Vector3.one * 0.0001f;
        }
        for (int i = 0; i < plants2.Length; i++)
        {
            var plant = plants2[i];
            plant.transform.localScale = Vector3.one * 0.0001f;
        }
    }

    public MonoBehaviour CopyTo(GameObject obj) {

        ColoredFountainBehaviour dest;

        dest = obj.AddComponent<ColoredFountainBehaviour>();
        dest.fadeTime = fadeTime;
        dest.disappearTime = disappearTime;
        // The arrays are shared by reference, so both components act on the same objects;
        // flowerScales is not carried over, so the copy needs its own TransitionFlowers(Vector3)
        // before TransitionFlowers().
        dest.plants1 = plants1;
        dest.plants2 = plants2;
        dest.flowers = flowers;
        return dest;
    }



}
