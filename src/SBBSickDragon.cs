/*
 * Starts a dragon on a random sick animation with its cough effect hidden; OnFireCough shows the
 * effect for two seconds.
 */
using UnityEngine;
using System.Collections;

//Behaviour for a sick dragon

public class SBBSickDragon : MonoBehaviour
{
    public GameObject CoughSpark;


    void Start()
    {

        // Integer Random.Range excludes the upper bound, so Sick is 1, 2 or 3.
        GetComponent<Animator>().SetInteger("Sick", Random.Range(1, 4));

        if (CoughSpark != null)
            CoughSpark.SetActive(false);
    }

    public IEnumerator OnFireCough()
    {
        if (CoughSpark != null)
            CoughSpark.SetActive(true);

        yield return new WaitForSeconds(2f);

        if (CoughSpark != null)
            CoughSpark.SetActive(false);
    }
}
