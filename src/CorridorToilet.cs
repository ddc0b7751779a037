/*
 * Spawns a random NPC prefab at targetpos, then alternates clicks between playing a knight's
 * animation and swapping in a new random NPC; without a BoxCollider it does nothing.
 */
using UnityEngine;

public class CorridorToilet : MonoBehaviour 
{
	bool opened;
	public Transform targetpos;
	public GameObject[] npcs;
	private GameObject currentNpc;
	
	void Start () 
	{
		if(GetComponent<BoxCollider>() == null)
		{
			return;
		}

		CreateRandomNpc();
	}
	
	void OnClick()
	{
		if(GetComponent<BoxCollider>() == null)
		{
			return;
		}
		
		if(opened)
		{
			// The delayed Regenerate suspends the ClickableObject, destroys the current NPC and
			// spawns another.
			Invoke("Regenerate", 0.1f);
		}
		else
		{
			NPCKnightToiletBehaviour knight = currentNpc.GetComponent<NPCKnightToiletBehaviour>();
			if(knight != null)
				knight.ActivateAnim();
		}

       	opened = !opened;
    }

	private void Regenerate()
	{
		GetComponent<ClickableObject>().Suspended = true;
		DestroyImmediate(currentNpc.gameObject);
		CreateRandomNpc();	
	}

	private void CreateRandomNpc()
	{
		if(npcs.Length == 0)
			return;
		
		// The integer Random.Range leaves out the upper bound, so rand is always a valid index; a
		// null prefab entry spawns nothing.
		int rand = Random.Range(0, npcs.Length);
		if(npcs[rand] != null)
		{
			currentNpc = Instantiate(npcs[rand], targetpos.position, targetpos.rotation) as GameObject;
		}
	}
}
