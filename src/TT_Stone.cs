/*
 * Stone pickup: it spawns with a random rotation, and a TT_NPCHero entering its trigger picks it
 * up and destroys it.
 */
using UnityEngine;

public class TT_Stone : MonoBehaviour 
{
	void Awake()
	{
		transform.rotation = Random.rotation;
	}

	void OnTriggerEnter(Collider other)
	{
		var currentHero = other.GetComponentInParent<TT_NPCHero>();
		if (currentHero != null)
		{
			currentHero.PickUpStone();
			Destroy(gameObject);
		}
	}
}
