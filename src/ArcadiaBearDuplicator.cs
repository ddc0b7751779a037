/*
 * Spawns a copy of each Teddies prefab slightly above this object, one every Interval seconds, and
 * repeats the whole list six times. Three prefabs at the default interval give 18 copies over
 * about 3.6 seconds.
 */
using UnityEngine;
using System.Collections;

public class ArcadiaBearDuplicator : MonoBehaviour 
{
    public GameObject[] Teddies;
    public float Interval = 0.2f;

	// Use this for initialization
	void Start () 
    {
        StartCoroutine("CreateTeddies");
	}

    private static readonly int limit = 6;

    IEnumerator CreateTeddies()
    {
        for(int i = 0; i < limit; i++)
        {
            foreach (GameObject t in Teddies)
            {
                Instantiate(t, transform.position + new Vector3(0,0.2f,0), transform.rotation);
                yield return new WaitForSeconds(Interval);
            }

        }
    }
}
